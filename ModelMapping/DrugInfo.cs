/*
 * Maps one drug information row as flat string properties: a drug code, two names, and free-text
 * sections such as action, indication, dosage, adverse reaction and contraindication.
 */
namespace ModelMapping
{
    /// <summary>
    /// DRUG_INFO: 药品说明.
    /// </summary>
    public class DrugInfo
    {
        /// <summary>
        /// No Id property here, unlike the classes with a key object; every member is a plain
        /// string.
        /// </summary>
        public virtual string DrugCode { get; set; }

        public virtual string DrugName { get; set; }

        public virtual string DrugEName { get; set; }

        public virtual string Action { get; set; }

        public virtual string Indication { get; set; }

        public virtual string Dosage { get; set; }

        public virtual string Form { get; set; }

        public virtual string Pharmacokinetics { get; set; }

        public virtual string AdverseReaction { get; set; }

        public virtual string Attention { get; set; }

        public virtual string Contraindication { get; set; }
    }
}
