/*
 * Holds a doctor's monthly drug and total charges and costs. Id pairs the doctor with a DateTime
 * YearMonth.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// QUERY_DOCTOR_DRUG: 医生每月的用药与费用.
    /// </summary>
    public class QueryDoctorDrug
    {
        public virtual QueryDoctorDrugId Id { get; set; }

        /// <summary>
        /// The four amounts are decimal?, so an unset amount reads null rather than 0.
        /// </summary>
        public virtual decimal? DrugCharges { get; set; }

        public virtual decimal? TotalCharges { get; set; }

        public virtual decimal? DrugCosts { get; set; }

        public virtual decimal? TotalCosts { get; set; }
    }
}
