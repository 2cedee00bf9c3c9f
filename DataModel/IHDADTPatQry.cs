/*
 * Query criteria for admission and transfer patients: a patient ID plus several department codes
 * held in a list.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 入院、转科登记病人查询条件
    /// </summary>
    public class IHDADTPatQry
    {
        public List<string> strListDeptCode { get; set; }

        public string strPatID { get; set; }
    }
}
