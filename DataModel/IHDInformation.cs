/*
 * A piece of content for an application and role class, with its content type, title and body
 * text.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 应用信息.
    /// </summary>
    public class IHDInformation
    {
        public string strAppName { get; set; }

        public IHDEnumRoleClass? eRoleClass { get; set; }

        public IHDEnumContentType? eContentType { get; set; }

        public string strTitle { get; set; }

        public string strContent { get; set; }
    }
}
