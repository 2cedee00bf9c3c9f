/*
 * Declares a validator with only an empty constructor, inheriting everything else from
 * BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 处方校验类
    /// </summary>
    public class OutpPrescValidate : BaseValidate
    {
        public OutpPrescValidate()
        {

        }
    }
}
