/*
 * Holds one flag value for each application name.
 */
namespace ModelMapping
{
    /// <summary>
    /// SYNCFLAG
    /// </summary>
    public class Syncflag
    {
        public virtual string AppName { get; set; }

        public virtual decimal? EmrRisFlag { get; set; }
    }
}
