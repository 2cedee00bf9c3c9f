/*
 * Maps one drug dictionary row whose identity lives in a separate key object, with names, form,
 * dose and usage fields beside it; every number is nullable, so a missing value arrives as null.
 */
namespace ModelMapping
{
    /// <summary>
    /// DRUG_DICT: 药品字典.
    /// </summary>
    public class DrugDict
    {
        /// <summary>
        /// Holds the composite key; none of the properties below take part in identity.
        /// </summary>
        public virtual DrugDictId Id { get; set; }

        public virtual string DrugName { get; set; }

        public virtual string Units { get; set; }

        public virtual string DrugForm { get; set; }

        public virtual string ToxiProperty { get; set; }

        /// <summary>
        /// Nullable decimal that pairs with the DoseUnits string below.
        /// </summary>
        public virtual decimal? DosePerUnit { get; set; }

        public virtual string DoseUnits { get; set; }

        public virtual string InputCode { get; set; }

        public virtual string Administration { get; set; }

        public virtual string Frequency { get; set; }

        public virtual string Notes { get; set; }

        public virtual decimal? PerAmount { get; set; }

        public virtual string Memos { get; set; }
    }
}
