using System.Web;

using NHibernate;
using NHibernate.Criterion;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 报表模式有效性验证的类。
    /// </summary>
    public class ExamRptPatternValidate : BaseValidate
    {
    } //public class ExamRptPatternValidate : BaseValidate
}
