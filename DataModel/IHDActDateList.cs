using System;
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动日期集: the calendar days on which acts took place.
    /// </summary>
    public class IHDActDateList : List<DateTime>
    {
    }
}
