/*
 * Query filter holding the order key (patient, visit, order number and sub-number) whose cost
 * items are wanted.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱计价查询条件
    /// </summary>
    public class IHDOrderCostQry
    {
        public string strPatientID { get; set; }
        public int? nVisitID { get; set; }
        public int? nOrderNo { get; set; }
        public int? nOrderSubNo { get; set; }
    }
}
