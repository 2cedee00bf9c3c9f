/*
 * Adds no members; all its behaviour comes from BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    public class ActLinkValidate : BaseValidate
    {
    }
}
