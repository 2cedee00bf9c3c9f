/*
 * Holds one sex dictionary row: a nullable serial number, code, name and input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// SEX_DICT
    /// </summary>
    public class SexDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string SexCode { get; set; }

        public virtual string SexName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
