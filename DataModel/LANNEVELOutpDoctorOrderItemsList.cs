using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊医嘱明细列表
    /// </summary>
    public class LANNEVELOutpDoctorOrderItemsList : List<LANNEVELOutpDoctorOrderItems>
    {
    }
}
