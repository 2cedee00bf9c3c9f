/*
 * Three plain strings that link an insurance number and an insurance type to a PatientId.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人医保账户
    /// </summary>
    public class IHDInsuranceAccounts
    {
        public string InsuranceNo { get; set; }

        public string PatientId { get; set; }

        public string InsuranceType { get; set; }
    }
}
