/*
 * Deletes and inserts lab-test item records through the DAO passed to the constructor. The delete
 * builds an entity query from a test number, and the insert maps an IHDLabTestItem onto a
 * ModelMapping.LabTestItems with a composite key. Both methods check their input inside the try,
 * log any exception and rethrow it wrapped in CIHDDBException, and both return 0 when they
 * succeed.
 */
using System;
using EMRS.DataModel;
using DataDeal.LANNEVELCheckDeal;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验检查单项结果
    /// </summary>
    public class LabTestItemsRules : CIHDDBBase, IValidatenable<LabTestItemsValidate>
    {
        LabTestItemsDAO classDictDAO;

        LabTestItemsValidate classDictValidate;

        public LabTestItemsRules(LabTestItemsDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        #region 注入校验
        public void SetValidate(LabTestItemsValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion

        #region 删除试验项目明细表
        /// <summary>
        /// 删除试验项目明细表
        /// </summary>
        /// <param name="strApplyNum">试验项目明细表</param>
        /// <returns></returns>
        public int DeletePatLabTestItems(string strApplyNum)
        {
            int nRet = 0;
            try
            {
                if (strApplyNum == null || strApplyNum == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strApplyNum");
                }
                // The query names the mapped entity and its key path T1.Id.TestNo rather than
                // table columns, so every item under that test number is removed, whatever its
                // item number.
                string strSql = "from {0} where {1} = '{2}' ";
                strSql = IHDFormatSQL.FormatSQL(strSql, new object[]
				{
					"LabTestItems T1",
					"T1.Id.TestNo",
					EscapeLiteral(strApplyNum)
				});

                classDictDAO.Del(strSql);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw (new CIHDDBException(ex));
            }
            // nRet is never assigned, so the 0 returned says nothing about how many items were
            // deleted.
            return nRet;
        }
        #endregion

        #region 插入试验项目明细表
        /// <summary>
        /// 插入试验项目明细表
        /// </summary>
        /// <param name="clsLabTestItem">项目明细表</param>
        /// <returns></returns>
        public int InsertPatLabTestItems(IHDLabTestItem clsLabTestItem)
        {
            int nRet = 0;
            try
            {
                if (clsLabTestItem == null)
                {
                    throw new CIHDDBInvalidParamExp("clsLabTestItem");
                }
                if (clsLabTestItem.strTestNo == null || clsLabTestItem.strTestNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsLabTestItem.strTestNo");
                }
                // The item number is the second half of the composite key, so a missing value is
                // rejected before any entity is built.
                if (!clsLabTestItem.nItemNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsLabTestItem.nItemNo");
                }
                ModelMapping.LabTestItems clsLabTestItem2 = new ModelMapping.LabTestItems();
                ModelMapping.LabTestItemsId lId = new ModelMapping.LabTestItemsId();
                lId.TestNo = clsLabTestItem.strTestNo;
                lId.ItemNo = clsLabTestItem.nItemNo.Value;
                // Only the test number, item number, item name and item code are copied onto the
                // entity that gets saved.
                clsLabTestItem2.Id = lId;
                clsLabTestItem2.ItemName = clsLabTestItem.strItemName;
                clsLabTestItem2.ItemCode = clsLabTestItem.strItemCode;
                classDictDAO.Save(clsLabTestItem2);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw (new CIHDDBException(ex));
            }
            return nRet;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a test number such as 12'3 stays inside its quoted literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value.Replace("'", "''");
        }
    }
}
