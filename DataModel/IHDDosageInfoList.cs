/*
 * A typed List of IHDDosageInfo rows that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDDosageInfoList : List<IHDDosageInfo>
    {
    }
}
