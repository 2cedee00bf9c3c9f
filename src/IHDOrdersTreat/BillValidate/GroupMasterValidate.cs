/*
 * Declares an internal validation class with no members or behaviour.
 */
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat.BillValidate
{
    class GroupMasterValidate
    {
    }
}
