/*
 * Declares an empty validator that takes everything from BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    public class IHDActIndexInfoValidate : BaseValidate
    {
    }
}
