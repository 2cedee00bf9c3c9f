/*
 * Ties patient ID, visit ID and schedule ID to an operation number, operation text and scale; the
 * numeric fields are nullable.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 拟行手术名称 SCHEDULED_OPERATION_NAME
    /// </summary>
    public class IHDScheduleOperationName
    {
        public int? nOperationNo { get; set; }

        public int? nScheduleID { get; set; }

        public int? nVisitID { get; set; }

        public string strOperation { get; set; }

        public string strOperationScale { get; set; }

        public string strPatientID { get; set; }
    }
}
