/*
 * Three strings: an input code, an item code and an item name.
 */
namespace EMRS.DataModel
{
    public class IHDItemInfo
    {
        public string strInputCode { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }
    }
}
