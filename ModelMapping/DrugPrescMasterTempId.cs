using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_PRESC_MASTER_TEMP.
    /// </summary>
    public class DrugPrescMasterTempId : CompositeKey
    {
        public virtual DateTime PrescDate { get; set; }

        public virtual decimal PrescNo { get; set; }
    }
}
