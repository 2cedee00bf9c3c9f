/*
 * Holds one patient item of a shift handover: a related serial number with item and sub-item
 * numbers, the patient, bed and diagnosis, the handover code, name and content, and one vital-sign
 * reading.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 交接班病人项目 (DELIVER_RANK_ITEMS).
    /// </summary>
    public class LANNEVELDeliverRankItems
    {
        /// <summary>
        /// A long? rather than int?, so the related serial number may exceed the Int32 range.
        /// </summary>
        public long? lRelatedSerialNo { get; set; }

        public int? nItemNo { get; set; }

        public int? nItemSubNo { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public int? nBedNo { get; set; }

        public string strBedLable { get; set; }

        public string strDiagnosis { get; set; }

        public string strDeliverRankCode { get; set; }

        public string strDeliverRankName { get; set; }

        public string strContent { get; set; }

        public DateTime? dtVitalTime { get; set; }

        /// <summary>
        /// The temperature is split into a type code and a double value, while pulse and breath are
        /// kept as strings.
        /// </summary>
        public int? nTemperatureType { get; set; }

        public double? dTemperatureValue { get; set; }

        public string strPulse { get; set; }

        public string strBreath { get; set; }
    }
}
