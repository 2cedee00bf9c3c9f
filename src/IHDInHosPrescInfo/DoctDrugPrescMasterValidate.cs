using EMRS.DataModel;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 医嘱验证类
    /// </summary>
    public class DoctDrugPrescMasterValidate : BaseValidate
    {
    }
}
