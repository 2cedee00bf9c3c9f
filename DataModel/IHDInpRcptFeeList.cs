/*
 * A named list of IHDInpRcptFee items that adds no members of its own.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDInpRcptFeeList : List<IHDInpRcptFee>
    {
    }
}
