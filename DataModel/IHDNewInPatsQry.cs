/*
 * A department code plus a single nullable admission-time bound, dtAdmissionDateTimeFrom; the
 * class has no matching end bound.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 新入院病人的查询条件: 科室及入院时间起点
    /// </summary>
    public class IHDNewInPatsQry
    {
        public string strDeptCode { get; set; }

        public DateTime? dtAdmissionDateTimeFrom { get; set; }
    }
}
