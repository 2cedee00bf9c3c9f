/*
 * Records one allergy entry of a patient. Patient, record date, item number and OutpOrInp sit in
 * the key Id, and the item code and name sit here.
 */
namespace ModelMapping
{
    /// <summary>
    /// PAT_ALLERGIC_REC: 病人过敏源记录
    /// </summary>
    public class PatAllergicRec
    {
        public virtual PatAllergicRecId Id { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }
    }
}
