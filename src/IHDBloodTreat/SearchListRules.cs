/*
 * Business layer for blood searches by patient ID. Each search checks the ID with
 * SearchListValidate, builds an HQL join with the ID quoted, creates the output list when needed
 * and passes both to SearchListDAO. That DAO reads entities by position, so the select order
 * written here must match it. SetValidate must be called before either search. A failed check
 * throws a plain Exception with the validator's message; DAO errors are logged and rethrown
 * wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDBloodTreat
{
    public class SearchListRules : CIHDDBBase
    {
        /// <summary>
        /// Set once in the constructor and used by both searches.
        /// </summary>
        private SearchListDAO clsSearchListDAO = null;

        /// <summary>
        /// 构造函数，供外部调用
        /// </summary>
        /// <param name="clsDAO">输血数据访问层对象</param>
        public SearchListRules(SearchListDAO clsDAO)
        {
            this.clsSearchListDAO = clsDAO;
        }

        /// <summary>
        /// Stays null until SetValidate is called; searching earlier throws NullReferenceException.
        /// </summary>
        private SearchListValidate clsSearchListValidate = null;

        //自检
        public void SetValidate(SearchListValidate clsValidate)
        {
            this.clsSearchListValidate = clsValidate;
        } 

        /// <summary>
        /// 转义查询语句中的字符串值
        /// </summary>
        private static string EscapeHqlValue(string strValue)
        {
            // Doubles each single quote so the value stays inside its HQL string literal: ab'c
            // becomes ab''c. Null passes through as null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 查询配血相关信息
        /// </summary>
        /// <param name="strPatientID">病人住院号</param>
        /// <param name="clsBloodMatchInfoList">配血信息二维表实体列表类</param>
        /// <returns>若查询成功则为大于零整型数，否则为0</returns>
        public int SearchBloodMatchInfo(string strPatientID, ref IHDBloodMatchInfoList clsBloodMatchInfoList)
        { 
            int iRet = 0;
            string strErrInfo = string.Empty;

            if (clsSearchListValidate.CompleteOfValidate(strPatientID, ref strErrInfo))
            {
                // The select order a, b, c must match the indexes SearchListDAO reads. The join is
                // an inner join, so applications whose DeptCode has no DeptDict row are not
                // returned.
                string strSearchBloodMatchInfoHsql = "SELECT a "
                    + " ,b,c "
                    + " FROM BloodApply a, BloodMatch b, DeptDict c "
                    + " WHERE c.DeptCode = a.DeptCode "
                    + " and (a.ApplyNum = b.ApplyNum) " 
                    + " and (a.PatientId = '" + EscapeHqlValue(strPatientID) + "')";

                // ref lets the method create the list here so that the caller receives it.
                if (clsBloodMatchInfoList == null)
                {
                    clsBloodMatchInfoList = new IHDBloodMatchInfoList();
                }

                try
                {
                    iRet = clsSearchListDAO.SearchBloodMatchInfo(strSearchBloodMatchInfoHsql, ref clsBloodMatchInfoList);
                }
                catch (Exception ex)
                {
                    //记录日志
                    CIHDDBBase.AddLog(ex);
                    //再向上抛异常
                    throw new CIHDDBException(ex);
                }   
            }
            else
            {
                // This exception is neither logged nor wrapped, unlike database errors.
                throw new Exception(strErrInfo);
            }
            return iRet;
        } 

        /// <summary>
        /// 查询出库信息
        /// </summary>
        /// <param name="strPatientID">病人住院号</param>
        /// <param name="clsBloodRecInfoList">出库信息二位表实体列表类</param>
        /// <returns>查询成功则为大于零整型数，否则为0</returns>
        public int SearchBloodRecInfo(string strPatientID, ref IHDBloodRecInfoList clsBloodRecInfoList)
        {
            int iRet = 0;
            string strErrInfo = string.Empty;

            if (clsSearchListValidate.CompleteOfValidate(strPatientID, ref strErrInfo))
            {
                // The select order a, b, c, d must match the DAO's indexes. Donors are matched on
                // both parts of their composite key, and only records with an issue date are
                // returned.
                string strSearchBloodRecInfoHsql = "SELECT a"
                    + ",b"
                    + ",c"
                    + ",d "
                    + " FROM BloodApply a"
                    + ",  BloodRec b"
                    + ",  BloodDonorId c"
                    + ", DeptDict d"
                    + " WHERE d.DeptCode = a.DeptCode"
                    + " and (a.ApplyNum = b.ApplyNum) "
                    + " and (b.BloodDonorId =  c.Id.BloodDonorId) "
                    + " and (b.BloodDate = c.Id.BloodDate) "
                    + " and ((a.PatientId = '" + EscapeHqlValue(strPatientID) + "') and "
                    + " (b.BloodOutDate is not null)) ";

                // As in the match search, the list is created here when the caller passes null.
                if (clsBloodRecInfoList == null)
                {
                    clsBloodRecInfoList = new IHDBloodRecInfoList();
                }

                try
                {
                    iRet = clsSearchListDAO.SearchBloodRecInfo(strSearchBloodRecInfoHsql, ref clsBloodRecInfoList);
                }
                catch (Exception ex)
                {
                    //记录日志
                    CIHDDBBase.AddLog(ex);
                    //再向上抛异常
                    throw new CIHDDBException(ex);
                }   
            }
            else
            {
                // As in the match search, a failed check throws a plain Exception that is neither
                // logged nor wrapped.
                throw new Exception(strErrInfo);
            }
            return iRet;
        }
    }
}
