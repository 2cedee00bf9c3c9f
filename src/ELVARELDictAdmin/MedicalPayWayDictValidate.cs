/*
 * Rejects a null medical pay way list by returning false, and accepts any other list by returning
 * true.
 */
using NHibernate;
using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：三大目录字典
    /// </summary>
    public class MedicalPayWayDictValidate
    {
        public bool NullValueOfValidate(IHDMedicalPayWayList clsListMedicalPayWay)
        {
            if(clsListMedicalPayWay == null)
                return false;

            return true;
        }
    }
}
