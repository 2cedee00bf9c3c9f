/*
 * Criteria for dispensing lookups: patient, ordering department code, drug name, and a start and
 * an end date, both of them nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 药品发药查询条件.
    /// </summary>
    public class IHDDrugDispenseQuery
    {
        public string strPatientID { get; set; }

        public string strOrderByDeptCode { get; set; }

        public string strDrugName { get; set; }

        public DateTime? dtStartDate { get; set; }

        public DateTime? dtEndDate { get; set; }
    }
}
