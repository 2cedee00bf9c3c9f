/*
 * A named list of IHDInpBillZFBLL items that adds no members of its own.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDInpBillZFBLLList : List<IHDInpBillZFBLL>
    {
    }
}
