/*
 * One nursing care plan entry for a patient visit, numbered by lSerialNo. It holds a condition
 * summary, nursing diagnosis, measures and observation points, the nurses involved, a sign time, a
 * status character and a print indicator.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人护理记录计划
    /// </summary>
    public class IHDIllPatientNurseRecordPlan
    {
        public DateTime? dtRecordTime { get; set; }

        public long? lSerialNo { get; set; }

        public int? nVisitId { get; set; }

        public string strAbstractCondition { get; set; }

        public string strCareDiagnose { get; set; }

        public string strCareMeasures { get; set; }

        public string strChargeNurse { get; set; }

        public string strDiagnoseOpsname { get; set; }

        public string strHearNurse { get; set; }

        public string strMakers { get; set; }

        public string strObservationsPoints { get; set; }

        public string strPatientId { get; set; }

        public string strDBUser { get; set; }

        /// <summary>
        /// A single nullable character; this type puts no limit on which characters are stored.
        /// </summary>
        public char? chStatus { get; set; }

        public DateTime? dtOtherTime { get; set; }

        public string strOtherUser { get; set; }

        public DateTime? dtSignTime { get; set; }

        public int? nPrintIndicator { get; set; }
    }
}
