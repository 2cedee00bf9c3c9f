/*
 * A named List of IHDPerfromDefautSchedule entries that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDPerfromDefautScheduleList : List<IHDPerfromDefautSchedule>
    {
    }
}
