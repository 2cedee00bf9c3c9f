/*
 * A List of IHDBZDMVSYBDM under its own type name, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDBZDMVSYBDMList : List<IHDBZDMVSYBDM>
    {
    }
}
