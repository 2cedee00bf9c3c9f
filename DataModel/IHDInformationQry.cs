/*
 * Filters application content by application name and role class, two fields of IHDInformation.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 应用信息查询条件.
    /// </summary>
    public class IHDInformationQry
    {
        public string strAppName { get; set; }

        public IHDEnumRoleClass? eRoleClass { get; set; }
    }
}
