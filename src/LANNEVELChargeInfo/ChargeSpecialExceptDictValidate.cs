using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELChargeInfo
{
    /// <summary>
    /// 类名：ChargeSpecialExceptDictValidate
    /// 功能说明：收费特定例外表【Charge_Special_Except_Dict】验证类
    /// </summary>
    public class ChargeSpecialExceptDictValidate : BaseValidate
    {
    }
}
