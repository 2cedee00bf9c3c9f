namespace ModelMapping
{
    /// <summary>
    /// REMIND: 首页提醒事项; the code names none of its columns but its key
    /// </summary>
    public class Remind
    {
        public virtual decimal? RemindId { get; set; }
    }
}
