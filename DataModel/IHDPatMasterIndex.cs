/*
 * A patient master-index entry that holds only a patient ID string.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人主索引
    /// </summary>
    public class IHDPatMasterIndex
    {
        public string strPatientID { get; set; }
    }
}
