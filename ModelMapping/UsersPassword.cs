namespace ModelMapping
{
    /// <summary>
    /// USERS_PASSWORD: the password (SHA1) of a database user.
    /// </summary>
    public class UsersPassword
    {
        public virtual string DbUser { get; set; }

        public virtual string UserPwd { get; set; }
    }
}
