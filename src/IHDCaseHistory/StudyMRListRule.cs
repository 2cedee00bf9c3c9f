/*
 * Checks the study-record query and the output list, asks the DAO for the matching records and
 * returns how many there are, logging any failure and rethrowing it as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 研究病历列表规则类
    /// </summary>
    public class StudyMRListRule : CIHDDBBase, IStudyMRListRule
    {
        private IStudyMRListDAO _dao = null;

        public StudyMRListRule(IStudyMRListDAO dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取研究病历列表
        /// </summary>
        /// <param name="clsStudyMRQry">研究病历查询条件</param>
        /// <param name="clsListBasicMRInfo">病历基本信息列表</param>
        /// <returns>获取的病历数</returns>
        public int GetStudyMR(IHDStudyMRQry clsStudyMRQry, ref IHDBasicMRInfoList clsListBasicMRInfo)
        {
            int nRet = 0;

            try
            {
                if (clsStudyMRQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsStudyMRQry");
                }

                if (clsListBasicMRInfo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListBasicMRInfo");
                }

                // The caller's list is only checked for null and is then replaced through ref by
                // the DAO's new list rather than filled, so items it held before do not carry into
                // the result.
                clsListBasicMRInfo = _dao.GetStudyMR(clsStudyMRQry);

                nRet = clsListBasicMRInfo.Count;
            }
            catch (Exception theExep)
            {
                CIHDDBBase.AddLog(theExep);
                throw new CIHDDBException(theExep);
            }
            return nRet;
        }
    }
}
