using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// instruction：院外编码业务校验
    /// </summary>
   public class OuterCodingConfigValidate : BaseValidate
    {
    }
}
