namespace ModelMapping
{
    /// <summary>
    /// APP_GRANTS: the applications a user may run, and with which capability.
    /// </summary>
    public class AppGrants
    {
        public virtual AppGrantsId Id { get; set; }
    }
}
