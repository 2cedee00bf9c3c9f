/*
 * Eight optional criteria that mirror fields of IHDMediaLibraryInfo; each string or nullable int
 * may be left null.
 */
namespace EMRS.DataModel
{
    public class IHDMediaLibraryQry
    {
        public string strPatientID { get; set; }

        public string strApplySheetNO { get; set; }

        public string strClassType { get; set; }

        public string strKeyWord { get; set; }

        public string strMemo { get; set; }

        public string strTitle { get; set; }

        public int? nMediaType { get; set; }

        public int? nVisitID { get; set; }
    }
}
