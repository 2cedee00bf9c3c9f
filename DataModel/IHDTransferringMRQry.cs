/*
 * Holds a department code list that starts null, so callers must assign a list before adding
 * codes.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 转科病人病历的查询条件: 转入科室列表
    /// </summary>
    public class IHDTransferringMRQry
    {
        public List<string> strListDeptCode { get; set; }
    }
}
