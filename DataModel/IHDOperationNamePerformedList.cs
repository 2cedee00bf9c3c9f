using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 术式登记列表
    /// </summary>
    public class IHDOperationNamePerformedList : List<IHDOperationNamePerformed>
    {
    }
}
