/*
 * Validator for OutpPresc data, relying entirely on checks inherited from BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
  /// <summary>
  /// OutpPresc相关数据校验
  /// </summary>
  public class OutpPrescValidate : BaseValidate
  {

    public OutpPrescValidate()
    {
    }
  }
}
