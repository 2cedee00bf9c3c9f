/*
 * One sheet item: a nullable item number plus an item code and an item name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 采血单项目
    /// </summary>
    public class IHDLabSheetItem
    {
        public int? nLabItemNo { get; set; }

        public string strLabItemCode { get; set; }

        public string strLabItemName { get; set; }
    }
}
