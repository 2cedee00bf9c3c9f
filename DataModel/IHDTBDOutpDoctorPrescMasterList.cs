using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医生处方主记录列表
    /// </summary>
    public class IHDTBDOutpDoctorPrescMasterList : List<IHDTBDOutpDoctorPrescMaster>
    {
    }
}
