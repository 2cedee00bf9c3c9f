/*
 * A List of IHDBusinessEventDetailLog under its own type name, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDBusinessEventDetailLogList : List<IHDBusinessEventDetailLog>
    {
    }
}
