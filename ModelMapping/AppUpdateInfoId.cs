namespace ModelMapping
{
    /// <summary>
    /// The key of APP_UPDATE_INFO.
    /// </summary>
    public class AppUpdateInfoId : CompositeKey
    {
        public virtual string AppName { get; set; }

        public virtual decimal? UserRole { get; set; }
    }
}
