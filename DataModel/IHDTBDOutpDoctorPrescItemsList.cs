using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医生处方明细列表
    /// </summary>
    public class IHDTBDOutpDoctorPrescItemsList : List<IHDTBDOutpDoctorPrescItems>
    {
    }
}
