/*
 * Holds one item-class dictionary row: a nullable serial number, class code, class name and input
 * code.
 */
namespace ModelMapping
{
    /// <summary>
    /// RECK_ITEM_CLASS_DICT
    /// </summary>
    public class ReckItemClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ClassCode { get; set; }

        public virtual string ClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
