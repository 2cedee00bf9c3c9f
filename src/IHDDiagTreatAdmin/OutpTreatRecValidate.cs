using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    #region 校验规则
    /// <summary>
    /// instruction：门诊处置记录业务逻辑层校验
    /// </summary>
    public class OutpTreatRecValidate:BaseValidate
    {
        
    }
    #endregion
}
