/*
 * Declares an internal class with no members, fields or behaviour.
 */
using System.Windows.Forms;
using NHibernate;
using NHibernate.Cfg;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat.BillRules
{
    class GroupMasterRules
    {
    }
}
