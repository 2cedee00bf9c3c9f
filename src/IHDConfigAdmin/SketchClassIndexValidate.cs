/*
 * Declares a BaseValidate subclass whose only member is a constructor calling the base.
 */
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 医疗费用分类表数据验证实体类
    /// </summary>
    public class SketchClassIndexValidate : BaseValidate
    {

        public SketchClassIndexValidate() : base() { }
    }
}
