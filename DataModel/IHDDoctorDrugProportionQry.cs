/*
 * Filters by department code and a from-to date range.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 医生常用药比例查询条件.
    /// </summary>
    public class IHDDoctorDrugProportionQry
    {
        public string strDeptCode { get; set; }

        /// <summary>
        /// Not nullable, so if never set it holds DateTime.MinValue.
        /// </summary>
        public DateTime dtFrom { get; set; }

        public DateTime dtTo { get; set; }
    }
}
