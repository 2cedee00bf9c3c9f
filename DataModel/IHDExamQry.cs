/*
 * Filter by exam class, exam ID and patient ID.
 */
namespace EMRS.DataModel
{
    public class IHDExamQry
    {
        public string strExamClass { get; set; }

        public string strExamID { get; set; }

        public string strPatientID { get; set; }
    }
}
