namespace DataDeal
{
    /// <summary>
    /// Names under which the session sources keep the NHibernate session.
    /// </summary>
    public static class Config
    {
        public const string SessionSourceItemName = "DataDeal.SessionSource";

        public const string HttpSessionSourceItemName = "DataDeal.HttpSessionSource";
    }
}
