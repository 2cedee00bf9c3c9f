/*
 * One row of the treating-result dictionary: a nullable serial number, a code, a name and an input
 * code, all virtual.
 */
namespace ModelMapping
{
    /// <summary>
    /// TREATING_RESULT_DICT
    /// </summary>
    public class TreatingResultDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string TreatingResultCode { get; set; }

        public virtual string TreatingResultName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
