/*
 * Fetches a requesting doctor's discharged case records and the ones not yet arranged from
 * IPatMRReportDAO, and reports how many came back. Both methods share one pattern: check
 * arguments, replace the caller's ref list with the DAO's list, then return its Count. Any
 * exception is logged and rethrown as CIHDDBException, including the parameter checks thrown
 * inside the try. So callers never see CIHDDBInvalidParamExp directly.
 */
using System;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病例报告业务规则处理类
    /// </summary>
    public class PatMRReportRule : CIHDDBBase, IPatMRReportRule
    {
        /// <summary>
        /// 数据处理对象
        /// </summary>
        private IPatMRReportDAO _dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">数据处理对象</param>
        public PatMRReportRule(IPatMRReportDAO dao)
        {
            // Both query methods use this DAO as given.
            _dao = dao;
        }
        /// <summary>
        /// 获取未安排出院病例列表
        /// </summary>
        /// <param name="strRequestDoctorID">申请医生ID</param>
        /// <param name="clsListUnArrangedInHospitalPatMR">未安排出院病例列表</param>
        /// <returns>获取未安排出院病例列表个数</returns>
        public int GetUnArrangedInHospitalPatMR(string strRequestDoctorID, ref IHDUnArrangedInHospitalPatMRList clsListUnArrangedInHospitalPatMR)
        {
            int nResult = 0;

            try
            {
                if (strRequestDoctorID == null || strRequestDoctorID == string.Empty)
                { throw new CIHDDBInvalidParamExp("strRequestDoctorID"); }
                // The list must be non-null on entry even though its value is then replaced by the
                // DAO result, so its earlier contents are discarded.
                if (clsListUnArrangedInHospitalPatMR == null)
                { throw new CIHDDBInvalidParamExp("clsListUnArrangedInHospitalPatMR"); }

                clsListUnArrangedInHospitalPatMR = _dao.GetUnArrangedInHospitalPatMR(strRequestDoctorID);
                nResult = clsListUnArrangedInHospitalPatMR.Count;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
        /// <summary>
        /// 获取已出院病例列表
        /// </summary>
        /// <param name="strRequestDoctorID">申请医生ID</param>
        /// <param name="clsListDischargedMR">已出院病例列表</param>
        /// <returns>已出院病例列表个数</returns>
        public int GetDischargedPatMR(string strRequestDoctorID, ref IHDDischargedMRlist clsListDischargedMR)
        {
            int nResult = 0;

            try
            {
                if (strRequestDoctorID == null || strRequestDoctorID == string.Empty)
                { throw new CIHDDBInvalidParamExp("strRequestDoctorID"); }
                // As in GetUnArrangedInHospitalPatMR, a non-null list is required on entry and is
                // then overwritten with the DAO's list.
                if (clsListDischargedMR == null)
                { throw new CIHDDBInvalidParamExp("clsListDischargedMR"); }

                clsListDischargedMR = _dao.GetDischargedPatMR(strRequestDoctorID);
                nResult = clsListDischargedMR.Count;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
    }
}
