using EMRS.DataModel;
using DataDeal.IHDCommon;

namespace DataDeal.IHDOrdersTreat.BillValidate
{
    class GroupMasterValidate
    {
    }
}
