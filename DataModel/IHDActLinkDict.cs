/*
 * One link type dictionary entry, pairing a link type code with its name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动关联类型字典
    /// </summary>
    public class IHDActLinkDict
    {
        public string strActLinkTypeCode { get; set; }

        public string strActLinkTypeName { get; set; }
    }
}
