/*
 * List of IHDExamEcgPath entries, with no members beyond List.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDExamEcgPathList : List<IHDExamEcgPath>
    {
    }
}
