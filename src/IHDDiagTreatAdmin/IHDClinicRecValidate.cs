using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>    
    /// 病历实现类    
    /// 功能描述:负责病历信息的数据校验实现    
    /// </summary>    
    public class IHDClinicRecValidate : BaseValidate
    {
    }
}
