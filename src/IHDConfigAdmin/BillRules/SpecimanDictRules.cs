/*
 * Lists specimen dictionary entries, optionally for one department, sorted by serial number.
 * Arguments are checked with the validator set through SetValidate, which must be called first;
 * the query is assembled with IHDFormatSQL.FormatSQL and passed to SpecimanDictDAO, and any
 * failure is logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin.BillRules
{
    public class SpecimanDictRules : CIHDDBBase, IValidatenable<SpecimanDictValidate>
    {
        SpecimanDictDAO clsDAO;
        SpecimanDictValidate clsValidate;

        public SpecimanDictRules(SpecimanDictDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        #region 实现接口IValidatenable的方法
        public void SetValidate(SpecimanDictValidate validateClass)
        {
            clsValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 根据条件取得标本样式集合
        /// </summary>
        /// <param name="clsSpecimanQry"></param>
        /// <param name="clsListSpeciman"></param>
        /// <returns></returns>
        public int GetSpecimanList(IHDSpecimanQry clsSpecimanQry, ref IHDSpecimanList clsListSpeciman)
        {
            // Here an argument is rejected when the validator's null check returns true.
            if (clsValidate.NullValueOfValidate(clsSpecimanQry))
                throw new CIHDDBInvalidParamExp("clsSpecimanQry");
            if (clsValidate.NullValueOfValidate(clsListSpeciman))
                throw new CIHDDBInvalidParamExp("clsListSpeciman");

            int nRetVal = 0;
            try
            {
                // The query selects whole SpecimanDict entities; with no department code it
                // returns all rows, otherwise it adds a where on T1.DeptCode, and in both cases it
                // ends with order by T1.SerialNo.
                string strSql = "from {0} ";
                strSql = IHDFormatSQL.FormatSQL(strSql, "SpecimanDict T1");
                if (clsSpecimanQry.strDeptCode != null && clsSpecimanQry.strDeptCode != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" where {0} = {1}", "T1.DeptCode", clsSpecimanQry.strDeptCode);
                }
                strSql += IHDFormatSQL.FormatSQL(" order by {0}", "T1.SerialNo");

                nRetVal = clsDAO.Load(strSql, ref clsListSpeciman);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRetVal;
        }
    }
}
