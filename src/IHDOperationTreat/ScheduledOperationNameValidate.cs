/*
 * Checks a scheduled operation name record before insertion. It returns the names of the missing
 * fields, each ended by a semicolon, or an empty string when all are present.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 验证拟手术名称–ScheduledOperationName信息表
    /// </summary>
    public class ScheduledOperationNameValidate
    {
        /// <summary>
        /// 添加拟手术名称信息校验
        /// </summary>
        /// <param name="clsOperationName">拟手术名称信息——ScheduledOperationName</param>
        /// <returns>invalid则返回错误信息</returns>
        public string InsertScheduledOperationNameValidate(IHDScheduleOperationName clsOperationName)
        {
            StringBuilder sb = new StringBuilder();

            // A null record returns only "clsOperationName;" at once, since the field checks would
            // dereference it.
            if (clsOperationName == null)
            {
                sb.Append("clsOperationName;");
                return sb.ToString();
            }
            if (clsOperationName.strPatientID == null || clsOperationName.strPatientID == string.Empty)
            {
                sb.Append("clsOperationName.strPatientID;");
            }
            // The three numeric ids are nullable and only an unset value fails, so 0 passes. For
            // example, a missing patient ID and visit id give
            // "clsOperationName.strPatientID;clsOperationName.nVisitID;".
            if (!clsOperationName.nOperationNo.HasValue)
            {
                sb.Append("clsOperationName.nOperationNo;");
            }
            if (!clsOperationName.nVisitID.HasValue)
            {
                sb.Append("clsOperationName.nVisitID;");
            }
            if (!clsOperationName.nScheduleID.HasValue)
            {
                sb.Append("clsOperationName.nScheduleID;");
            }
            return sb.ToString();
        }
    }
}
