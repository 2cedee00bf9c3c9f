/*
 * A flat record of one allergy entry for a patient, with the item code and name, the text, the
 * recorder and the date. It stores who ordered and who performed the entry, each as both a code
 * and a name.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatAllergicRec
    {
        public DateTime? dtRecDate { get; set; }

        public int? nItemNo { get; set; }

        /// <summary>
        /// Both an outpatient ID and a visit ID are held, and either can be null.
        /// </summary>
        public int? nOutpID { get; set; }

        public int? nVisitId { get; set; }

        public string strContext { get; set; }

        public string strDoctor { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strName { get; set; }

        public string strOperator { get; set; }

        public string strOrderBy { get; set; }

        public string strOrderByName { get; set; }

        public string strOutpOrInp { get; set; }

        public string strPatientID { get; set; }

        public string strPerformedBy { get; set; }

        public string strPerformedByName { get; set; }
    }
}
