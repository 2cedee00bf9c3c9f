/*
 * Declares ActClassDictValidate with no members beyond those of BaseValidate.
 */
using ModelMapping;

namespace DataDeal.IHDEventIndex
{
    public class ActClassDictValidate : BaseValidate
    {
    }
}
