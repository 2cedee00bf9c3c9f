/*
 * Holds one generic dictionary entry; IHDDictList and IHDDictAndLength carry lists of them.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 字典项: 代码、名称与输入码.
    /// </summary>
    public class IHDDict
    {
        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strInputCode { get; set; }
    }
}
