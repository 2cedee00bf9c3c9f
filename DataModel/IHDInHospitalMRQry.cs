/*
 * Medical record query filter; strListDeptCode has no initialiser, so it stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 在院病人病历的查询条件: 科室列表或申请医生
    /// </summary>
    public class IHDInHospitalMRQry
    {
        public List<string> strListDeptCode { get; set; }

        public string strRequestDoctorID { get; set; }
    }
}
