/*
 * Holds only the patient ID of a patient who is in transfer.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 转科中的病人
    /// </summary>
    public class IHDPatsInTransferring
    {
        public string strPatientID { get; set; }
    }
}
