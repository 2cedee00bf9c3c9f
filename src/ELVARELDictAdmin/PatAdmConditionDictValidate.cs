/*
 * Returns false for a null admission condition list and true for any other list passed in.
 */
using NHibernate;
using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：病人出入院状态字典验证类
    /// </summary>
    public class PatAdmConditionDictValidate
    {
        public bool NullValueOfValidate(IHDPatAdmConditionList clsListPatAdmCondition)
        {
            if (clsListPatAdmCondition == null)
                return false;

            return true;
        }
    }
}
