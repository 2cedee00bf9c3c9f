/*
 * One directed link between two acts, with source and target given by act ID and a link type code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 活动关联
    /// </summary>
    public class IHDActLinkInfo
    {
        public long? lSourceActID { get; set; }

        public string strLinkTypeCode { get; set; }

        public long? lTargetActID { get; set; }
    }
}
