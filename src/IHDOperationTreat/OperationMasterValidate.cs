/*
 * Checks arguments for operation-record queries. Each method collects the name of every failing
 * argument, each followed by a semicolon, and returns the joined text. An empty string means all
 * checks passed.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 操作记录的校验类
    /// </summary>
    public class OperationMasterValidate
    {   
        /// <summary>
        /// 获取病人在操作记录表中的登记数据
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <returns></returns>
        public string GetOperationMasterDateValidate(string strPatientId)
        {
            StringBuilder stbReturn = new StringBuilder();
            // Null and empty patient ids are both rejected with the same token.
            if ((null == strPatientId) || (strPatientId == string.Empty))
            {
                stbReturn.Append("strPatientId;");
            }
            return stbReturn.ToString();
        }

        /// <summary>
        /// 获取结果状态表的校验数据---手术结果管理
        /// </summary>
        /// <param name="clsListOperationOperId">存储手术IDc参数列表</param>
        /// <param name="clsListOperationResultStatusInfo">手术结果信息列表</param>
        /// <returns></returns>
        public string GetOperationResultStatusListValidate(IHDOperationOperIdInfoList clsListOperationOperId,
            IHDOperationResultStatusInfoList clsListOperationResultStatusInfo)
        {
            StringBuilder stbReturn = new StringBuilder();

            // An empty id list is reported, but a null list is not: reading Count on it throws
            // NullReferenceException before anything is appended.
            if (!(clsListOperationOperId.Count > 0))
                stbReturn.Append("clsListOperationOperId.Count;");
            // The two checks run independently, so an empty id list with a null result list gives
            // "clsListOperationOperId.Count;clsListOperationResultStatusInfo;".
            if (null == clsListOperationResultStatusInfo)
                stbReturn.Append("clsListOperationResultStatusInfo;");

            return stbReturn.ToString();
        }

        /// <summary>
        /// 取得指定病人的操作ID
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <returns></returns>
        public string GetMaxOperIdValidate(string strPatientId)
        {
            StringBuilder stbReturn = new StringBuilder();
            if ((null == strPatientId) || (strPatientId == string.Empty))
            {
                stbReturn.Append("strPatientId;");
            }
            return stbReturn.ToString();
        }
    }
}
