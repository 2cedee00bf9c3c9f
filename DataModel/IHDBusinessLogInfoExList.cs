/*
 * A List of IHDBusinessLogInfoEx under its own type name, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDBusinessLogInfoExList : List<IHDBusinessLogInfoEx>
    {
    }
}
