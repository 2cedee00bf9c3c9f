using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_DISPENSE_REC: PATIENT_ID, VISIT_ID, ORDER_NO, ORDER_SUB_NO, DISPENSING_DATE_TIME.
    /// </summary>
    public class DrugDispenseRecId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OrderNo { get; set; }

        public virtual decimal OrderSubNo { get; set; }

        public virtual DateTime DispensingDateTime { get; set; }
    }
}
