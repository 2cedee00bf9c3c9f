/*
 * Declares two validator classes that add nothing beyond BaseValidate.
 */
namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 科室病区对照表Validate类
    /// </summary>
    public class IHDGroupDeptValidate : BaseValidate
    { }
    public class ClinicItemNameDictValidate : BaseValidate
    { }
}
