/*
 * Declares a validator for acts that adds no members to BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    public class ActDictValidate : BaseValidate 
    {

    }
}
