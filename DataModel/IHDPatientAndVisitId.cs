/*
 * Pairs a patient id string with a nullable visit number.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人及就诊次数
    /// </summary>
    public class IHDPatientAndVisitId
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }
    }
}
