/*
 * Validates a file-index request and hands it to the injected DAO, returning the number of files
 * found. Invalid arguments and DAO failures are both logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历文件索引规则类
    /// </summary>
    public class MrFileIndexInfoListRule : CIHDDBBase, IMrFileIndexInfoListRule
    {
        private IMrFileIndexInfoListDAO _dao = null;

        public MrFileIndexInfoListRule(IMrFileIndexInfoListDAO dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取病历文件索引列表
        /// </summary>
        /// <param name="clsMrFileIndexQry">查询条件，病人ID必填</param>
        /// <param name="clsListMrFileIndex">病历文件索引列表</param>
        /// <returns>获取的文件数</returns>
        public int GetMrFileIndexInfo(IHDMrFileIndexQry clsMrFileIndexQry, ref IHDDBMrFileIndexList clsListMrFileIndex)
        {
            int nRet = 0;

            try
            {
                if (clsMrFileIndexQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsMrFileIndexQry");
                }

                // Only the patient ID is required; a null visit number asks the DAO for all
                // visits.
                if (clsMrFileIndexQry.strPatientID == null || clsMrFileIndexQry.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsMrFileIndexQry.strPatientID");
                }

                // A null list is rejected even though the list is then replaced. The caller's
                // variable receives the DAO's new list; the original object is not filled in.
                if (clsListMrFileIndex == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListMrFileIndex");
                }

                clsListMrFileIndex = _dao.GetMrFileIndexInfo(clsMrFileIndexQry);

                nRet = clsListMrFileIndex.Count;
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
