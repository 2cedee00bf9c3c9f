namespace ModelMapping
{
    /// <summary>
    /// USERS: 用户, looked up by the database user.
    /// </summary>
    public class Users
    {
        public virtual string DbUser { get; set; }

        public virtual string UserId { get; set; }

        public virtual string UserName { get; set; }

        public virtual string UserDept { get; set; }
    }
}
