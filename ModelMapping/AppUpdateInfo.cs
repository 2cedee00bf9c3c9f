/*
 * Maps APP_UPDATE_INFO: update text for one app name and user role, held in AppUpdateInfoId.
 */
namespace ModelMapping
{
    /// <summary>
    /// 应用更新说明 APP_UPDATE_INFO
    /// </summary>
    public class AppUpdateInfo
    {
        public virtual AppUpdateInfoId Id { get; set; }

        public virtual string UpdateInfo { get; set; }
    }
}
