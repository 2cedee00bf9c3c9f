/*
 * A row of LAB_TEST_TEMPLATE_ITEMS, located by template ID and item code through the composite Id,
 * with the item's name, number and charge item.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检验模板项目 LAB_TEST_TEMPLATE_ITEMS
    /// </summary>
    public class LabTestTemplateItems
    {
        public virtual LabTestTemplateItemsId Id { get; set; }

        public virtual string LabTestItemName { get; set; }

        public virtual decimal? LabTestItemNo { get; set; }

        public virtual string ChargeItemClass { get; set; }

        public virtual string ChargeItemCode { get; set; }
    }
}
