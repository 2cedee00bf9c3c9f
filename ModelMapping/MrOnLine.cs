/*
 * Maps one MR_ON_LINE row keyed by an MrOnLineId, with a status and the doctor and time of a
 * request.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// MR_ON_LINE: 在线病历，键为病人ID和住院次数
    /// </summary>
    public class MrOnLine
    {
        public virtual MrOnLineId Id { get; set; }

        public virtual string Status { get; set; }

        public virtual string RequestDoctorId { get; set; }

        public virtual DateTime? RequestDateTime { get; set; }
    }
}
