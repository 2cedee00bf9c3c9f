/*
 * One message row for a patient visit: issue time, message code, status and ask time, all of them
 * optional.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病历质控信息
    /// </summary>
    public class IHDMedicalQCMSG
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public DateTime? dtIssuedDateTime { get; set; }

        public string strQCMSGCode { get; set; }

        /// <summary>
        /// The status is a raw int?, not an enum, so this class does not limit which values it can
        /// take.
        /// </summary>
        public int? nMSGStatus { get; set; }

        public DateTime? dtAskDateTime { get; set; }
    }
}
