/*
 * Queries for the basic details of a patient in hospital: name, charge type, prepayments and
 * department. The patient can be found by patient ID or by inpatient number. Each method fills an
 * HQL template through IHDFormatSQL.FormatSQL, which puts the aliased entity and property names in
 * place of the numbered markers. It then passes the finished string to the DAO, which writes into
 * the caller's IHDInpPatInfo and returns the result. SearchPatsInfoByPID uses the validator, so
 * SetValidate must run before it. SearchPatsInfoByInpNo only checks for null itself. All failures,
 * including bad arguments, are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 在院病历管理的Rules层
    /// </summary>
    public class IHDInpPatInfoRules : CIHDDBBase, IValidatenable<IHDInpPatInfoValidate>
    {
        /// <summary>
        /// The DAO is supplied in the constructor and does the row-to-object mapping for both
        /// searches.
        /// </summary>
        private IHDInpPatInfoDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate runs. SearchPatsInfoByPID reads it without a null check.
        /// </summary>
        private IHDInpPatInfoValidate clsValidate;

        public IHDInpPatInfoRules(IHDInpPatInfoDAO classDA0)
        {
            this.clsDAO = classDA0;
        }

        #region IValidatenable<IHDInpPatInfoValidate> 成员
        public void SetValidate(IHDInpPatInfoValidate validateClass)
        {
            // Required before SearchPatsInfoByPID.
            this.clsValidate = validateClass;
        }

        #endregion

        #region 病人在院信息查询
        /// <summary>
        /// 根据病人ID查询在院病人基本信息
        /// </summary>
        /// <param name="strPatientId">病人ID不能为null。</param>
        /// <param name="clsInpPatInfo">输出参数,在院病人基本信息类</param>
        /// <returns></returns>
        public int SearchPatsInfoByPID(string strPatientId, ref IHDInpPatInfo clsInpPatInfo)
        {
            int result = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                if (clsValidate.NullValueOfValidate(clsInpPatInfo))
                {
                    throw new CIHDDBInvalidParamExp("clsInpPatInfo");
                }

                // After formatting, PatVisit T4 is joined to PatsInHospital T2 on patient ID and
                // visit ID. T4 is tied to PatMasterIndex T1 on patient ID, and T2 to DeptDict T3
                // on department code. The query is then filtered on T1.PatientId, with quotes in
                // the ID doubled.
                string strSql = "select {0},{1},{2},{3},{4},{5} from {6},{7},{8},{9}  where {10} = {11} and {10} = {0} and {12} = {13} and {14} = {15} and {0} ='" + EscapeHqlValue(strPatientId) + "'";
                //1 病人ID 非空 2 住院号 空 3 病人姓名 空  
                strSql = IHDFormatSQL.FormatSQL(strSql, "T1.PatientId", "T1.InpNo", "T1.Name", "T1.ChargeType", "T2.Prepayments", "T3.DeptName",
                    "PatMasterIndex T1", "PatVisit T4", "PatsInHospital T2", "DeptDict T3", "T4.Id.PatientId", "T2.PatientId", "T4.Id.VisitId", "T2.VisitId", "T2.DeptCode", "T3.DeptCode");
                result = clsDAO.SearchPatsInfoByPID(strSql, ref clsInpPatInfo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }
        /// <summary>
        /// 根据病人住院号查询在院病人基本信息
        /// </summary>
        /// <param name="nInpNo">病人住院号不能为null。</param>
        /// <param name="clsInpPatInfo">输出参数,在院病人基本信息类</param>
        /// <returns></returns>
        public int SearchPatsInfoByInpNo(Nullable<Int32> nInpNo, ref IHDInpPatInfo clsInpPatInfo)
        {

            int result = 0;
            try
            {
                // Only a null check here, made directly. This method therefore works even when
                // SetValidate was never called.
                if (clsInpPatInfo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsInpPatInfo");
                }
                // This version has no PatVisit. T1, T2 and T3 are joined on patient ID and
                // department code, and the inpatient number is appended as a bare number. For
                // example, 1024 gives "... and T1.InpNo =1024".
                string strSql = "select {0},{1},{2},{3},{4},{5} from {6},{7},{8} where {10} = {11} and {9} = {0} and {1} =" + nInpNo;
                //1 病人ID 空 2 住院号 非空 3 病人姓名 空
                strSql = IHDFormatSQL.FormatSQL(strSql, "T1.PatientId", "T1.InpNo", "T1.Name", "T1.ChargeType", "T2.Prepayments", "T3.DeptName",
                    "PatMasterIndex T1", "PatsInHospital T2", "DeptDict T3", "T2.PatientId", "T2.DeptCode", "T3.DeptCode");
                result = clsDAO.SearchPatsInfoByInpNo(strSql, ref clsInpPatInfo);
                // The searched inpatient number is written into the result after the DAO call,
                // whether or not a row was found.
                clsInpPatInfo.nInpNo = nInpNo;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the patient ID stays inside its HQL literal. Null stays null.
        /// </summary>
        private static string EscapeHqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
