/*
 * Maps one CLINIC_ITEM_DICT row: an item's class, code and name, plus ItemDatawin and a nullable
 * BillingByOrder number.
 */
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_ITEM_DICT
    /// </summary>
    public class ClinicItemDict
    {
        public virtual string ItemClass { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemDatawin { get; set; }

        public virtual decimal? BillingByOrder { get; set; }
    }
}
