/*
 * Optional criteria made of a patient id and a nullable visit id.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病历文件索引的查询条件
    /// </summary>
    public class IHDMrFileIndexQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }
    }
}
