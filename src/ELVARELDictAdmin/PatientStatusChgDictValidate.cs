/*
 * Returns false when the patient status change list is null, and true for every other list.
 */
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：病人病情状态变化字典验证类
    /// </summary>
    public class PatientStatusChgDictValidate
    {
        public bool NullValueOfValidate(IHDPatStatusChgList clsListPatStatusChg)
        {
            if (clsListPatStatusChg == null)
                return false;

            return true;
        }
    }
}
