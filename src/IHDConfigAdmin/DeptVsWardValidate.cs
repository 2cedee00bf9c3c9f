/*
 * A validator for department-ward records that adds nothing to BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 科室病区表数据验证实体类
    /// </summary>
    public class DeptVsWardValidate : BaseValidate
    {

        public DeptVsWardValidate() : base() { }
    }
}
