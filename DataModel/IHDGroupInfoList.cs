/*
 * A named list of IHDGroupInfo entries, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDGroupInfoList : List<IHDGroupInfo>
    {
    }
}
