/*
 * Update notes for one application, kept as text and tagged with a role class given as an
 * IHDEnumRoleClass value.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 应用更新说明.
    /// </summary>
    public class IHDAppUpdateInfo
    {
        public string strAppName { get; set; }

        public IHDEnumRoleClass? eRoleClass { get; set; }

        public string strUpdateInfo { get; set; }
    }
}
