/*
 * List of IHDExamRecord rows, with no members beyond List.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDExamRecordList : List<IHDExamRecord>
    {
    }
}
