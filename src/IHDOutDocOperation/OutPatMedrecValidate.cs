/*
 * Declares a validator with only an empty constructor, inheriting everything else from
 * BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 病历合法性验证
    /// </summary>
    public class OutPatMedrecValidate : BaseValidate
    {
        public OutPatMedrecValidate()
        {

        }
    }
}
