/*
 * Selects update notes by application name and role class, the same two keys that IHDAppUpdateInfo
 * carries.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 应用更新说明查询条件.
    /// </summary>
    public class IHDAppUpdateInfoQry
    {
        public string strAppName { get; set; }

        public IHDEnumRoleClass? eRoleClass { get; set; }
    }
}
