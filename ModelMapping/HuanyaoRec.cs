/*
 * Maps one record keyed by patient, visit and date through its key object, holding patient and
 * ward details, diagnosis, the doctor in charge, a bill flag, and five parallel field groups.
 */
namespace ModelMapping
{
    /// <summary>
    /// HUANYAO_REC: 换药记录.
    /// </summary>
    public class HuanyaoRec
    {
        public virtual HuanyaoRecId Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual decimal? Age { get; set; }

        /// <summary>
        /// BedNo and Age are nullable decimals, so unset values read as null.
        /// </summary>
        public virtual decimal? BedNo { get; set; }

        public virtual string WardCode { get; set; }

        public virtual string DeptStayed { get; set; }

        public virtual string HuanyaoDept { get; set; }

        public virtual string Diagnosis { get; set; }

        public virtual string DoctorInCharge { get; set; }

        public virtual string BillFlag { get; set; }

        /// <summary>
        /// Each of Dfl, Tdfl, Xfl and Zfl is followed by a nullable decimal amount and a string of
        /// its own, forming four parallel groups.
        /// </summary>
        public virtual string Dfl { get; set; }

        public virtual decimal? DflAmount { get; set; }

        public virtual string Dhy { get; set; }

        public virtual string Tdfl { get; set; }

        public virtual decimal? TdflAmount { get; set; }

        public virtual string Tdhy { get; set; }

        public virtual string Xfl { get; set; }

        public virtual decimal? XflAmount { get; set; }

        public virtual string Xhy { get; set; }

        public virtual string Zfl { get; set; }

        public virtual decimal? ZflAmount { get; set; }

        public virtual string Zhy { get; set; }

        /// <summary>
        /// The Zdyfl group adds code, spec and units strings beside its amount, which the other
        /// groups lack.
        /// </summary>
        public virtual string Zdyfl { get; set; }

        public virtual decimal? ZdyflAmount { get; set; }

        public virtual string ZdyflCode { get; set; }

        public virtual string ZdyflSpec { get; set; }

        public virtual string ZdyflUnits { get; set; }
    }
}
