/*
 * Maps one hospital entry: a code, a full name and an alias, all strings.
 */
namespace ModelMapping
{
    /// <summary>
    /// HOSPITAL_INDEX: 医院信息
    /// </summary>
    public class HospitalIndex
    {
        public virtual string HospitalCode { get; set; }

        public virtual string Hospital { get; set; }

        public virtual string HospitalAlias { get; set; }
    }
}
