/*
 * A typed List of IHDCurrentPrices rows that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDCurrentPricesList : List<IHDCurrentPrices>
    {
    }
}
