/*
 * Ties a result status to one operation of a patient visit; the status is non-nullable, so it
 * defaults to the enum's zero value.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术结果状态
    /// </summary>
    public class IHDOperationResultStatusInfo
    {
        public IHDEnumOperationResultStatus eOperationResultStatus { get; set; }

        public int? nOperID { get; set; }

        public int? nVisitID { get; set; }

        public string strPatientID { get; set; }
    }
}
