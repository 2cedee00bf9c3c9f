namespace ModelMapping
{
    /// <summary>
    /// USERS: the users and their database user.
    /// </summary>
    public class Users
    {
        public virtual string UserId { get; set; }

        public virtual string UserName { get; set; }

        public virtual string UserDept { get; set; }

        public virtual string DbUser { get; set; }
    }
}
