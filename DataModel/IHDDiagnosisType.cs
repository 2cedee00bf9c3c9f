/*
 * Describes one diagnosis type: its enum value, serial number, display name and input code.
 */
namespace EMRS.DataModel
{
    public class IHDDiagnosisType
    {
        public IHDEnumDiagnosisType? eDiagnosisType { get; set; }

        public int? nSerialNo { get; set; }

        public string strDiagnosisTypeName { get; set; }

        public string strInputCode { get; set; }
    }
}
