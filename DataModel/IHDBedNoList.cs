/*
 * A list of plain int bed numbers under its own type name.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDBedNoList : List<int>
    {
    }
}
