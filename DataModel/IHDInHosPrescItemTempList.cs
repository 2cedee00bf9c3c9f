/*
 * A named list of held prescription lines, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDInHosPrescItemTempList : List<IHDInHosPrescItemTemp>
    {
    }
}
