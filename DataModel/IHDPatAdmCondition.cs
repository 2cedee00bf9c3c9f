/*
 * Dictionary entry pairing a nullable admission-condition enum value with its name, input code and
 * serial number.
 */
namespace EMRS.DataModel
{
    public class IHDPatAdmCondition
    {
        public IHDEnumPatAdmCondition? ePatAdmCondition { get; set; }

        public int? nSerialNo { get; set; }

        public string strInputCode { get; set; }

        public string strPatientStatusName { get; set; }
    }
}
