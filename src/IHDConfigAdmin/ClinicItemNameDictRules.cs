/*
 * Turns an IHDClinicItemQry into an HQL query over ClinicItemNameDict and hands it to
 * ClinicItemNameDictDAO.Load, which fills the caller's IHDClinicItemList. SetValidate must be
 * called before GetClinicItemList, because the null checks on both arguments go through the stored
 * validator. Each filled-in field of the query object adds one condition. Every query also
 * excludes input codes matching EXCLUDE_INPUTCODE and sorts by input code.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.LANNEVELConfigAdmin;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// T10IHDCLINICITEMDICT 的规则类
    /// </summary>
    public class ClinicItemNameDictRules : CIHDDBBase, IValidatenable<ClinicItemNameDictValidate>
    {
        private ClinicItemNameDictDAO clsDAO;
        private ClinicItemNameDictValidate clsValidate;

        public ClinicItemNameDictRules(ClinicItemNameDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        #region IValidatenable<ClinicItemNameDictValidate> 成员

        public void SetValidate(ClinicItemNameDictValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        #endregion

        /// <summary>
        /// 根据输入条件加载临床项目字典列表
        /// </summary>
        /// <param name="clsClinicItemQry">临床项目字典查询条件实体类</param> 
        /// <param name="clsListClinicItem">临床项目字典列表实体类</param> 
        /// <returns>返回执行操作影响的行数</returns>
        public int GetClinicItemList(IHDClinicItemQry clsClinicItemQry, ref IHDClinicItemList clsListClinicItem)
        {
            // These argument checks sit outside the try block, so a null argument reaches the
            // caller as CIHDDBInvalidParamExp, not wrapped in CIHDDBException.
            if (clsValidate.NullValueOfValidate(clsClinicItemQry)) throw new CIHDDBInvalidParamExp("clsClinicItemQry");
            if (clsValidate.NullValueOfValidate(clsListClinicItem)) throw new CIHDDBInvalidParamExp("clsListClinicItem");

            int iRet = 0;

            try
            {
                // The always-true 1 = 1 lets every later condition start with and.
                string hSql = "from ClinicItemNameDict T1 where 1 = 1 ";

                string strItemClass = string.Empty;
                if (clsClinicItemQry.eListClinicItemClass.Count != 0)
                {
                    // Each class enum value is cast to a char and quoted, giving one ItemClass
                    // test per class, each ending in or.
                    foreach (IHDEnumClinicItemClass i in clsClinicItemQry.eListClinicItemClass)
                    {
                        strItemClass += IHDFormatSQL.FormatSQL(
                            " {0}='" + (char)i + "' or", "T1.Id.ItemClass");

                    }
                    if (strItemClass.Length > 0)
                    {
                        // Cutting the last three characters drops the trailing or. The parentheses
                        // keep the or-joined class tests apart from the and conditions that
                        // follow.
                        strItemClass = strItemClass.Substring(0, strItemClass.Length - 3);
                        strItemClass = " and (" + strItemClass + ")";

                        hSql += strItemClass;
                    }
                }

                // The indicator is written as its integer value, so the query compares numbers.
                if (clsClinicItemQry.eStdIndicator != null)
                {
                    hSql += IHDFormatSQL.FormatSQL(
                        " and {0}=" + (int?)clsClinicItemQry.eStdIndicator, "T1.StdIndicator");
                }

                // Empty strings are treated like null, so only filled-in text fields narrow the
                // search.
                if (clsClinicItemQry.strInputCode != null &&
                    clsClinicItemQry.strInputCode != string.Empty)
                {
                    hSql += IHDFormatSQL.FormatSQL(
                        " and {0}={1}", "T1.InputCode", clsClinicItemQry.strInputCode);
                }

                if (clsClinicItemQry.strItemCode != null &&
                    clsClinicItemQry.strItemCode != string.Empty)
                {
                    hSql += IHDFormatSQL.FormatSQL(
                        " and {0}={1}", "T1.ItemCode", clsClinicItemQry.strItemCode);
                }

                if (clsClinicItemQry.strItemName != null &&
                    clsClinicItemQry.strItemName != string.Empty)
                {
                    hSql += IHDFormatSQL.FormatSQL(
                        " and {0}={1}", "T1.Id.ItemName", clsClinicItemQry.strItemName);
                }

                hSql += IHDFormatSQL.FormatSQL(
                    " and {0} not like '" + EXCLUDE_INPUTCODE + "'", "T1.InputCode");
                hSql += IHDFormatSQL.FormatSQL(
                    " ORDER BY {0}", "T1.InputCode");

                // The DAO is only called when the list arrives empty; a list that already has
                // items is left unchanged and 0 is returned.
                if (0 == clsListClinicItem.Count)
                {
                    iRet = clsDAO.Load(hSql, ref clsListClinicItem);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is logged and then rethrown
                // wrapped in CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }
    }
}
