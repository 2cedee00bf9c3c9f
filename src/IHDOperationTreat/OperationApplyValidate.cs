/*
 * Validates operation application data before an insert or a delete, and the patient ID before
 * looking up a patient's latest application. Each method returns the names of missing values, each
 * followed by a semicolon, or an empty string when nothing is missing.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术申请单验证
    /// </summary>
    public class OperationApplyValidate
    {
        /// <summary>
        /// 删除手术申请验证
        /// </summary>
        /// <param name="clsFZOperationApply">手术申请信息</param>
        /// <returns>验证信息</returns>
        public string DeleteOperationApplyValidate(IHDFZOperationApply clsFZOperationApply)
        {
            StringBuilder stb = new StringBuilder();
            if (clsFZOperationApply == null)
            {
                stb.Append("clsFZOperationApply;");
                // Stops here with only the object's own name, because reading fields of a null
                // application would throw.
                return stb.ToString();
            }
            // Only a null or empty ID fails; an ID of spaces passes.
            if (clsFZOperationApply.strPatientID == null || clsFZOperationApply.strPatientID == String.Empty)
            {
                stb.Append("clsFZOperationApply.strPatientID;");
            }
            if (!clsFZOperationApply.nVisitID.HasValue)
            {
                stb.Append("clsFZOperationApply.nVisitID;");
            }
            return stb.ToString();
        }

        /// <summary>
        /// 插入验证
        /// </summary>
        /// <param name="clsFZOperationApply">手术申请信息</param>
        /// <returns>验证信息</returns>
        public string InsertOperationApplyValidate(IHDFZOperationApply clsFZOperationApply)
        {
            // Insert needs everything delete needs plus the schedule ID. For an application with a
            // patient ID but no schedule or visit ID, the result is
            // "clsFZOperationApply.nScheduleID;clsFZOperationApply.nVisitID;".
            StringBuilder stb = new StringBuilder();
            if (clsFZOperationApply == null)
            {
                stb.Append("clsFZOperationApply;");
                return stb.ToString();
            }
            if (clsFZOperationApply.strPatientID == null || clsFZOperationApply.strPatientID == String.Empty)
            {
                stb.Append("clsFZOperationApply.strPatientID;");
            }
            if (!clsFZOperationApply.nScheduleID.HasValue)
            {
                stb.Append("clsFZOperationApply.nScheduleID;");
            }
            if (!clsFZOperationApply.nVisitID.HasValue)
            {
                stb.Append("clsFZOperationApply.nVisitID;");
            }
            return stb.ToString();
        }

        /// <summary>
        /// 获取之前最大的手术申请
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <returns>验证信息</returns>
        public string GetMaxOperationApplyScheduleIdValidate(string strPatientId)
        {
            StringBuilder stb = new StringBuilder();
            // The same rule as the field checks: null or empty fails.
            if (strPatientId == null || strPatientId == String.Empty)
            {
                stb.Append("strPatientId;");
            }
            return stb.ToString();
        }

    }
}
