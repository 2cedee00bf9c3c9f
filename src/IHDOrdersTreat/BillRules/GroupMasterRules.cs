using System.Windows.Forms;
using NHibernate;
using NHibernate.Cfg;
using EMRS.DataModel;
using DataDeal.IHDCommon;

namespace DataDeal.IHDOrdersTreat.BillRules
{
    class GroupMasterRules
    {
    }
}
