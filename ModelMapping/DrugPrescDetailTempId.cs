/*
 * Identifies a detail line by prescription date, prescription number and item number; all three
 * are non-nullable value types.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_PRESC_DETAIL_TEMP.
    /// </summary>
    public class DrugPrescDetailTempId : CompositeKey
    {
        public virtual DateTime PrescDate { get; set; }

        public virtual decimal PrescNo { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
