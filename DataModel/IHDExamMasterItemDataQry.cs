/*
 * Filter by exam number and patient local ID for item data.
 */
namespace EMRS.DataModel
{
    public class IHDExamMasterItemDataQry
    {
        public string strExamNo { get; set; }

        public string strPatientLocalID { get; set; }
    }
}
