/*
 * Checks the required fields of patient operation data before insert, delete and query, and
 * reports the missing items instead of throwing. Each method builds a string of entries that each
 * end in ";". An empty string means every check passed, so callers test the result for emptiness
 * before going on to the data layer.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 住院病人手术信息验证
    /// </summary>
    public class OperationValidate
    {
        /// <summary>
        /// 插入病人手术信息验证
        /// </summary>
        /// <param name="clsPatOperInfo">病人手术信息</param>
        /// <returns>验证信息</returns>
        public string InsertPatOperInfoValidate(IHDPatOperationInfo clsPatOperInfo)
        {
            StringBuilder stb = new StringBuilder();
            // A null object stops the checks at once, since reading its fields would throw; the
            // result is then just "clsPatOperInfo;".
            if (clsPatOperInfo == null)
            {
                stb.Append("clsPatOperInfo;");
                return stb.ToString();
            }
            // The checks do not stop at the first failure; an empty patient ID and no visit ID
            // give "clsPatOperInfo.strPatientID;clsPatOperInfo.nVisitID;".
            if (string.IsNullOrEmpty(clsPatOperInfo.strPatientID)) stb.Append("clsPatOperInfo.strPatientID;");
            if (!clsPatOperInfo.nVisitID.HasValue) stb.Append("clsPatOperInfo.nVisitID;");
            if (!clsPatOperInfo.nOperationNo.HasValue) stb.Append("clsPatOperInfo.nOperationNo;");
            return stb.ToString();
        }

        /// <summary>
        /// 删除病人手术信息验证
        /// </summary>
        /// <param name="clsPatOperationInfo">病人手术信息</param>
        /// <returns>验证信息</returns>
        public string DeletePatOperInfoValidate(IHDPatOperationInfo clsPatOperationInfo)
        {
            StringBuilder stb = new StringBuilder();
            if (clsPatOperationInfo == null)
            {
                stb.Append("clsPatOperationInfo;");
                return stb.ToString();
            }
            // Unlike the insert check, nOperationNo is not required here.
            if (string.IsNullOrEmpty(clsPatOperationInfo.strPatientID)) stb.Append("clsPatOperationInfo.strPatientID;");
            if (!clsPatOperationInfo.nVisitID.HasValue) stb.Append("clsPatOperationInfo.nVisitID;");
            return stb.ToString();
        }

        /// <summary>
        /// 病人手术信息查询验证
        /// </summary>
        /// <param name="strPatID">病人ID</param>
        /// <param name="clsListPatOperInfo">病人手术信息列表</param>
        /// <returns>验证信息</returns>
        public string GetPatOperInfoValidate(string strPatID, IHDPatOperationInfoList clsListPatOperInfo)
        {
            StringBuilder stb = new StringBuilder();
            // Both checks run independently, so a null ID and a null list give
            // "strPatID;clsListPatOperInfo;".
            if (string.IsNullOrEmpty(strPatID)) stb.Append("strPatID;");
            if (clsListPatOperInfo == null) stb.Append("clsListPatOperInfo;");
            return stb.ToString();
        }
    }
}
