/*
 * Records one dressing change for a patient visit. It holds who, where and when, the diagnosis and
 * doctor in charge, and a billing flag. A block of material fields follows in several parallel
 * groups, and every number and date in it is nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 换药记录
    /// </summary>
    public class IHDHuanyaoRec
    {
        public string strPatientId { get; set; }
        public int? nVisitId { get; set; }
        public DateTime? dtHuanyaoDate { get; set; }
        public string strName { get; set; }
        public string strSex { get; set; }
        public int? nAge { get; set; }
        public int? nBedNo { get; set; }
        public string strWardCode { get; set; }
        public string strDeptStayed { get; set; }
        public string strHuanyaoDept { get; set; }
        public string strDiagnosis { get; set; }
        public string strDoctorInCharge { get; set; }
        public string strBillFlag { get; set; }
        /// <summary>
        /// Groups D, TD, X and Z repeat one shape: an FL string, an FLAmount count and an HY
        /// string; adding a group means adding all three.
        /// </summary>
        public string strDFL { get; set; }
        public int? nDFLAmount { get; set; }
        public string strDHY { get; set; }
        public string strTDFL { get; set; }
        public int? nTDFLAmount { get; set; }
        public string strTDHY { get; set; }
        public string strXFL { get; set; }
        public int? nXFLAmount { get; set; }
        public string strXHY { get; set; }
        public string strZFL { get; set; }
        public int? nZFLAmount { get; set; }
        public string strZHY { get; set; }
        /// <summary>
        /// The ZDY group carries code, spec and units fields in place of an HY string.
        /// </summary>
        public string strZDYFL { get; set; }
        public int? nZDYFLAmount { get; set; }
        public string strZDYFLCode { get; set; }
        public string strZDYFLSpec { get; set; }
        public string strZDYFLUnits { get; set; }
    }
}
