/*
 * Holds one operation notice's request, schedule, class, scale and staffing details together with
 * its list of operations. Every member except that list and the result status is nullable, so null
 * marks a value that was never supplied.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术扩展信息: an operation notice (schedule or master) with its operations
    /// </summary>
    public class IHDOperationExpInfo
    {
        /// <summary>
        /// Starts as an empty list, so a new instance can be iterated or appended to without a null
        /// check.
        /// </summary>
        public IHDOperationExecutedList clslistOperationExecuted { get; set; } = new IHDOperationExecutedList();

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheduleDateTime { get; set; }

        public IHDEnumOperationClass? eOperationClass { get; set; }

        /// <summary>
        /// Unlike the other members this enum is not nullable, so an unset status reads as the
        /// enum's zero value rather than null.
        /// </summary>
        public IHDEnumOperationResultStatus eOperResultStatus { get; set; }

        public int? nOperID { get; set; }

        public string strAnesthesiaDoctor { get; set; }

        public string strAnesthesiaMethod { get; set; }

        public string strOperationScale { get; set; }

        public string strReqBy { get; set; }

        public string strSurgeon { get; set; }
    }
}
