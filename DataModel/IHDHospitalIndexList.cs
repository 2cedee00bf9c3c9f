using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 医院信息列表
    /// </summary>
    public class IHDHospitalIndexList : List<IHDHospitalIndex>
    {
    }
}
