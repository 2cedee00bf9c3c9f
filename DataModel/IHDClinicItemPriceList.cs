/*
 * A List of IHDClinicItemPrice under its own type name, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDClinicItemPriceList : List<IHDClinicItemPrice>
    {
    }
}
