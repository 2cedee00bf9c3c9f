/*
 * Identifies a patient visit by patient ID and visit number only.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 用血申请单
    /// </summary>
    public class IHDBloodTransfusion
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }
    }
}
