/*
 * Wraps a dictionary item list that starts empty rather than null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 字典数据.
    /// </summary>
    public class IHDDictAndLength
    {
        public IHDDictList clsListDict { get; set; } = new IHDDictList();
    }
}
