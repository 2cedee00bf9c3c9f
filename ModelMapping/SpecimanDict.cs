/*
 * Holds one specimen dictionary row: a nullable serial number, code, name, input code and
 * department code.
 */
namespace ModelMapping
{
    /// <summary>
    /// 标本字典 SPECIMAN_DICT
    /// </summary>
    public class SpecimanDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string SpecimanCode { get; set; }

        public virtual string SpecimanName { get; set; }

        public virtual string InputCode { get; set; }

        public virtual string DeptCode { get; set; }
    }
}
