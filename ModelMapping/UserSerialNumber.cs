namespace ModelMapping
{
    /// <summary>
    /// USER_SERIAL_NUMBER: the last session number given to a user.
    /// </summary>
    public class UserSerialNumber
    {
        public virtual string UserId { get; set; }

        public virtual decimal? SessionNo { get; set; }
    }
}
