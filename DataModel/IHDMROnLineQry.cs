/*
 * Three optional criteria whose names and types match the key fields of IHDMROnLine.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 在线病历申请的查询条件
    /// </summary>
    public class IHDMROnLineQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strRequestDoctorID { get; set; }
    }
}
