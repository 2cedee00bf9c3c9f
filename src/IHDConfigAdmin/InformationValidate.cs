/*
 * Validator that adds nothing to what BaseValidate provides apart from an empty constructor.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class InformationValidate : BaseValidate
    {
        #region 1、构造

        public InformationValidate()
        { }
        #endregion
    }
}
