/*
 * Transfer query criteria: a patient id string and a nullable visit number.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人转科查询条件
    /// </summary>
    public class IHDPatTransferQry
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }
    }
}
