/*
 * A named list of IHDMediaInfo items that adds no members of its own.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDMediaInfoList : List<IHDMediaInfo>
    {
    }
}
