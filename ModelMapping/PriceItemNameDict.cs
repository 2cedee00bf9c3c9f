/*
 * Holds one price item name. Class and name form the key Id, while item code, StdIndicator and
 * input code are plain columns.
 */
namespace ModelMapping
{
    /// <summary>
    /// PRICE_ITEM_NAME_DICT: 价表项目名称字典.
    /// </summary>
    public class PriceItemNameDict
    {
        public virtual PriceItemNameDictId Id { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual decimal? StdIndicator { get; set; }

        public virtual string InputCode { get; set; }
    }
}
