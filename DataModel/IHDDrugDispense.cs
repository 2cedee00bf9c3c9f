/*
 * Holds one dispensing row as plain properties: patient, drug, spec, units, amount, time, and who
 * provided and ordered it. eRepeatIndicator uses IHDEnumOrderRepeatIndicator, where 0 is Temporary
 * and 1 LongTerm; it is nullable, like the amount and the time.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 药品发药.
    /// </summary>
    public class IHDDrugDispense
    {
        public string strPatientId { get; set; }

        public string strPatientName { get; set; }

        public string strDrugName { get; set; }

        public string strDrugCode { get; set; }

        public string strDrugSpec { get; set; }

        public string strDrugUnits { get; set; }

        public int? nDispensaryAmount { get; set; }

        public DateTime? dtDispensaryDatetime { get; set; }

        public string strDispensaryProvider { get; set; }

        public string strOrderedby { get; set; }

        public IHDEnumOrderRepeatIndicator? eRepeatIndicator { get; set; }
    }
}
