/*
 * Pairs one day with that day's cost figure for an inpatient.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 住院病人每日费用.
    /// </summary>
    public class IHDCostsAndDate
    {
        public DateTime? dtDate { get; set; }

        public double? dCosts { get; set; }
    }
}
