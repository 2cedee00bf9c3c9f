/*
 * A named List of IHDPatExamItem entries that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDPatExamItemList : List<IHDPatExamItem>
    {
    }
}
