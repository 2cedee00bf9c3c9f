/*
 * Pairs a template ID with an item code; as a CompositeKey, Mappings maps it as a component, never
 * as an entity.
 */
namespace ModelMapping
{
    /// <summary>
    /// key of LAB_TEST_TEMPLATE_ITEMS
    /// </summary>
    public class LabTestTemplateItemsId : CompositeKey
    {
        public decimal? LabTestTemplateId { get; set; }

        public string LabTestItemCode { get; set; }
    }
}
