/*
 * A row of LAB_TEST_ITEMS, found by test number and item number through the composite Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检验项目 LAB_TEST_ITEMS
    /// </summary>
    public class LabTestItems
    {
        public virtual LabTestItemsId Id { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemCode { get; set; }
    }
}
