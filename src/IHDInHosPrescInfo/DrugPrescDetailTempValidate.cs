/*
 * Declares a validator with an empty constructor that adds nothing to BaseValidate.
 */
using NHibernate;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// HIS_5.3.5
    /// 2014-04-05
    /// 药品处方信息临时表
    /// </summary>
    public class DrugPrescDetailTempValidate : BaseValidate
    {
        public DrugPrescDetailTempValidate() 
        {
             
        }
    }
}
