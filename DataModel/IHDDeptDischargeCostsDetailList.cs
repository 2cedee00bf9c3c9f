/*
 * A typed List of IHDDeptDischargeCostsDetail rows that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDDeptDischargeCostsDetailList : List<IHDDeptDischargeCostsDetail>
    {
    }
}
