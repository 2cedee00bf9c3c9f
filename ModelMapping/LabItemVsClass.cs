/*
 * Pairs an item code with its class; Mappings keys it by ItemCode alone.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检验项目与项目类型对照 LAB_ITEM_VS_CLASS
    /// </summary>
    public class LabItemVsClass
    {
        public virtual string ItemCode { get; set; }

        public virtual string ItemClass { get; set; }
    }
}
