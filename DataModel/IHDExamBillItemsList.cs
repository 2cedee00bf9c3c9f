/*
 * List of IHDExamBillItems lines, with no members beyond List.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDExamBillItemsList : List<IHDExamBillItems>
    {
    }
}
