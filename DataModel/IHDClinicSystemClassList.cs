/*
 * A typed List of IHDClinicSystemClass entries that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDClinicSystemClassList : List<IHDClinicSystemClass>
    {
    }
}
