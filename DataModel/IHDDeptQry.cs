/*
 * Carries the exam class and subclass used to look up performing departments.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 执行科室查询条件.
    /// </summary>
    public class IHDDeptQry
    {
        public string strExamClass { get; set; }

        public string strExamSubClass { get; set; }
    }
}
