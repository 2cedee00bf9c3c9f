using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of QUERY_DOCTOR_DRUG: DOCTOR, YEAR_MONTH.
    /// </summary>
    public class QueryDoctorDrugId : CompositeKey
    {
        public virtual string Doctor { get; set; }

        public virtual DateTime YearMonth { get; set; }
    }
}
