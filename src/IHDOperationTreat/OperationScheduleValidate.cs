/*
 * Checks arguments for operation-schedule reads and writes, returning an empty string when all
 * checks pass or a semicolon-separated list of failing argument or field names. The insert and
 * update checks stop at a null object, so its fields are never read. Otherwise they report every
 * missing field rather than only the first.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class OperationScheduleValidate
    {

        /// <summary>
        /// 获取指定病人手术申请号PatientID的校验数据
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <returns></returns>
        public string GetMaxOperationScheduleIdValidate(string strPatientId)
        {
            // A null or empty patient id gives "strPatientId;"; any other value, including
            // whitespace, passes.
            StringBuilder stbReturn = new StringBuilder();
            if ((null == strPatientId) || (strPatientId == string.Empty))
            {
                stbReturn.Append("strPatientId;");
            }
            return stbReturn.ToString();
        }

        /// <summary>
        /// 保存手术申请数据
        /// </summary>
        /// <returns></returns>
        public string UpdateOperationScheduleValidate(IHDOperationApply clsOperationApply)
        {
            StringBuilder stbReturn = new StringBuilder();
            // Returning here keeps the field checks below from dereferencing a null object.
            if ((null == clsOperationApply))
            {
                stbReturn.Append("clsOperationApply;");
                return stbReturn.ToString();
            }
            // Each field check appends independently; an empty patient id with a null visit id
            // gives "clsOperationApply.strPatientID;clsOperationApply.nVisitID;".
            if ((null == clsOperationApply.strPatientID
                || (clsOperationApply.strPatientID == string.Empty)))
            {
                stbReturn.Append("clsOperationApply.strPatientID;");
            }
            if ((null == clsOperationApply.nScheduleID))
            {
                stbReturn.Append("clsOperationApply.nScheduleID;");
            }
            if (null == clsOperationApply.nVisitID)
            {
                stbReturn.Append("clsOperationApply.nVisitID;");
            }
            if (null == clsOperationApply.nScheduleID)
            {
                stbReturn.Append("clsOperationApply.nScheduleID;");
            }

            return stbReturn.ToString();
        }


        /// <summary>
        ///  手术结果信息查询
        /// </summary>
        /// <param name="clsListOperationOperId">存储手术IDc参数列表</param>
        /// <param name="clsListOperationResultStatusInfo">手术结果信息列表</param>
        /// <returns></returns>
        public string GetOperationScheduleResultStatusListValidate(IHDOperationOperIdInfoList clsListOperationOperId,
            IHDOperationResultStatusInfoList clsListOperationResultStatusInfo)
        {
            StringBuilder stbReturn = new StringBuilder();

            // Follows the same rule as the result-status check for operation records: an empty id
            // list is reported, and a null list throws when Count is read.
            if (!(clsListOperationOperId.Count > 0))
                stbReturn.Append("clsListOperationOperId.Count;");
            if (null == clsListOperationResultStatusInfo)
                stbReturn.Append("clsListOperationResultStatusInfo;");

            return stbReturn.ToString();
        }


        /// <summary>
        /// 手术申请保存
        /// </summary>
        /// <param name="clsOperationApply"></param>
        /// <returns></returns>
        public string InsertOperationScheduleValidate(IHDOperationApply clsOperationApply)
        {
            StringBuilder stbReturn = new StringBuilder();

            // A null application yields only "clsOperationApply;" because none of its fields can
            // be read.
            if ((null == clsOperationApply))
            {
                stbReturn.Append("clsOperationApply;");
                return stbReturn.ToString();
            }
            // string.IsNullOrEmpty treats null and "" alike, matching the explicit test used in
            // the update check.
            if (string.IsNullOrEmpty(clsOperationApply.strPatientID))
            {
                stbReturn.Append("clsOperationApply.strPatientID;");
            }
            if ((null == clsOperationApply.nScheduleID))
            {
                stbReturn.Append("clsOperationApply.nScheduleID;");
            }
            // Only patient id, schedule id and visit id are required for an insert; no other field
            // of the application is checked.
            if (null == clsOperationApply.nVisitID)
            {
                stbReturn.Append("clsOperationApply.nVisitID;");
            }

            return stbReturn.ToString();
        }

        /// <summary>
        /// 获取指定病人手术申请号的存在条数
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <returns></returns>
        public string GetOperationScheduleCountValidate(string strPatientId)
        {
            StringBuilder stbReturn = new StringBuilder();

            // A null or empty id yields "strPatientId;".
            if (string.IsNullOrEmpty(strPatientId))
            {
                stbReturn.Append("strPatientId;");
            }

            return stbReturn.ToString();
        }
    }
}
