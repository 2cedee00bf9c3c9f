using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人护理记录计划集
    /// </summary>
    public class IHDIllPatientNurseRecordPlanList : List<IHDIllPatientNurseRecordPlan>
    {
    }
}
