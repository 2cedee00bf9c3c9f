/*
 * A named list of prescription drug lines, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDInHosPrescItemList : List<IHDInHosPrescItem>
    {
    }
}
