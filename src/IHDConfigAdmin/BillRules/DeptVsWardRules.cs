/*
 * Maps between departments and wards by building HQL against DeptVsWard and handing it to
 * DeptVsWardDAO. SetValidate must be called before either lookup, because both lookups use
 * clsValidate to reject empty arguments first. Each argument is placed in a quoted literal after
 * its single quotes are doubled. Failures during formatting or loading are logged and rethrown as
 * CIHDDBException. The invalid-parameter exceptions are thrown before the try block, so they reach
 * the caller unwrapped.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin.BillRules
{
    public class DeptVsWardRules : CIHDDBBase, IValidatenable<DeptVsWardValidate>
    {
        private DeptVsWardDAO clsDAO;
        private DeptVsWardValidate clsValidate;

        public DeptVsWardRules(DeptVsWardDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        #region IValidatenable<DeptVsWardValidate> 成员

        public void SetValidate(DeptVsWardValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        #endregion

        /// <summary>
        /// 根据科室TmpCode来得到对应的病区TmpCode
        /// </summary>
        public int GetWardCodeByDeptCode(string strDeptCode, ref string strWardCode)
        {
            if (clsValidate.NullValueOfValidate(strDeptCode))
            {
                throw new CIHDDBInvalidParamExp("strDeptCode");
            }

            int nNum = 0;

            try
            {
                string strHql = "from {0} where {1} = '{2}' ";

                // The code sits inside single quotes in the template, so it is escaped first, e.g.
                // A'1 becomes A''1 and the literal reads 'A''1'.
                strHql = IHDFormatSQL.FormatSQL(strHql, new object[] { "DeptVsWard T1", "T1.DeptCode", EscapeHqlLiteral(strDeptCode) });

                nNum = clsDAO.Load(strHql, ref strWardCode);
            }
            catch (Exception expInst)
            {
                AddLog(expInst);
                throw new CIHDDBException(expInst);
            }

            return nNum;
        }

        /// <summary>
        /// 根据病区TmpCode来得到对应的科室TmpCode（可能多个）
        /// </summary>
        public int GetDeptCodeByWardCode(string strWardCode, ref IHDStrGroupCodeList strListDeptCode)
        {
            if (clsValidate.NullValueOfValidate(strWardCode))
            {
                throw new CIHDDBInvalidParamExp("strWardCode");
            }

            // The output list is checked as well, since the DAO overload for lists receives it by
            // reference.
            if (clsValidate.NullValueOfValidate(strListDeptCode))
            {
                throw new CIHDDBInvalidParamExp("strListDeptCode");
            }

            int nNum = 0;

            try
            {
                string strHql = "from {0} where {1} = '{2}' ";

                strHql = IHDFormatSQL.FormatSQL(strHql, new object[] { "DeptVsWard T1", "T1.WardCode", EscapeHqlLiteral(strWardCode) });

                nNum = clsDAO.Load(strHql, ref strListDeptCode);
            }
            catch (Exception expInst)
            {
                AddLog(expInst);
                throw new CIHDDBException(expInst);
            }

            return nNum;
        }

        /// <summary>
        /// Doubles every single quote so the value cannot close the HQL string literal early; null
        /// is returned as null rather than throwing.
        /// </summary>
        private static string EscapeHqlLiteral(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
