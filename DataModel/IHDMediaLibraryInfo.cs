/*
 * One library entry for a patient visit: media type and serial number, apply sheet number, class
 * type, keyword, memo, title, source string, entry date, class name and media name. Every field in
 * IHDMediaLibraryQry has a field here with the same name and type.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDMediaLibraryInfo
    {
        public int? nMediaType { get; set; }

        public int? nSerialNO { get; set; }

        public int? nVisitID { get; set; }

        public string strApplySheetNO { get; set; }

        public string strClassType { get; set; }

        public string strKeyWord { get; set; }

        public string strMemo { get; set; }

        public string strPatientID { get; set; }

        public string strSrc { get; set; }

        public string strTitle { get; set; }

        public DateTime? dtEnterDate { get; set; }

        public string strClassName { get; set; }

        public string strMediaName { get; set; }
    }
}
