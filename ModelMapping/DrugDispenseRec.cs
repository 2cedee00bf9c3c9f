/*
 * Maps one drug dispensing record: the key object identifies it, drug code, spec, units and firm
 * describe the item handed out, and the decimals carry amount and money, each nullable.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DRUG_DISPENSE_REC: 药品发放记录.
    /// </summary>
    public class DrugDispenseRec
    {
        /// <summary>
        /// Key object; the remaining properties are plain data and do not identify the row.
        /// </summary>
        public virtual DrugDispenseRecId Id { get; set; }

        public virtual string Dispensary { get; set; }

        public virtual string DrugCode { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual string DrugUnits { get; set; }

        public virtual string FirmId { get; set; }

        public virtual decimal? DispenseAmount { get; set; }

        public virtual string DispensingProvider { get; set; }

        public virtual string OrderedBy { get; set; }

        /// <summary>
        /// Stored as a nullable decimal rather than a bool, so any numeric value is kept as is.
        /// </summary>
        public virtual decimal? ChargeIndicator { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }
    }
}
