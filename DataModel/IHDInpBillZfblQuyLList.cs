/*
 * A named list of IHDInpBillZfblQuyL items that adds no members of its own.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDInpBillZfblQuyLList : List<IHDInpBillZfblQuyL>
    {
    }
}
