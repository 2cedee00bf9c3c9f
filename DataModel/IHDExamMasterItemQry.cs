/*
 * Filter for exam items by exam number, item ID and patient local ID.
 */
namespace EMRS.DataModel
{
    public class IHDExamMasterItemQry
    {
        public string strExamNo { get; set; }

        public string strItemID { get; set; }

        public string strPatientLocalID { get; set; }
    }
}
