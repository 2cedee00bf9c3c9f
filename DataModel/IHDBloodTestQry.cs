/*
 * Looks up blood test data by patient ID and application number.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 血液检验查询条件
    /// </summary>
    public class IHDBloodTestQry
    {
        public string strPatientID { get; set; }

        public string strApplyNum { get; set; }
    }
}
