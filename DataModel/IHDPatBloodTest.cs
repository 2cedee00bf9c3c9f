/*
 * One test item of a blood application, linked by application number and patient ID, with its name
 * and result as strings.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 申请单检验项目
    /// </summary>
    public class IHDPatBloodTest
    {
        public string strApplyNum { get; set; }

        public string strCheckName { get; set; }

        public string strCheckResult { get; set; }

        public string strPatientID { get; set; }
    }
}
