/*
 * Typed list of exam class dictionary entries with no added members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDOtherExamClassDictList : List<IHDOtherExamClassDict>
    {
    }
}
