using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>    
    /// 门诊处方校验实现类    
    /// 功能描述:负责门诊处方的数据校验实现    
    /// </summary>    
    public class IHDOutpPrescValidate : BaseValidate
    {
    }
}
