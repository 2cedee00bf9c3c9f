/*
 * One item of a test: item number, code and name, keyed by a strTestNo string that has the same
 * name and type as in IHDLabTestApply.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检验项目明细
    /// </summary>
    public class IHDLabTestItem
    {
        public string strTestNo { get; set; }

        public int? nItemNo { get; set; }

        public string strItemName { get; set; }

        public string strItemCode { get; set; }
    }
}
