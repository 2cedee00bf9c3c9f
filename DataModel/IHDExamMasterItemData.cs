/*
 * Holds one data entry of an exam: serial number, exam number, patient local ID, data type and
 * DICOM modality. It also holds the series and instance numbers, the study and SOP instance UIDs,
 * and a first and a second media type and path pair. Only lSerialNo is a nullable number; every
 * other member is a string.
 */
namespace EMRS.DataModel
{
    public class IHDExamMasterItemData
    {
        public long? lSerialNo { get; set; }

        public string strDataType { get; set; }

        public string strDicomModality { get; set; }

        public string strExamNo { get; set; }

        public string strFirstMediaType { get; set; }

        public string strFirstPath { get; set; }

        public string strInstanceNO { get; set; }

        public string strPatientLocalID { get; set; }

        public string strSecondMediaType { get; set; }

        public string strSecondPath { get; set; }

        public string strSeriesNO { get; set; }

        public string strSopinsTanceUID { get; set; }

        public string strStudyUID { get; set; }
    }
}
