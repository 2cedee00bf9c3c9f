using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录集
    /// </summary>
    public class LANNEVELCareReportList : List<LANNEVELCareReport>
    {
    }
}
