/*
 * A patient-status entry: a nullable enum code, a serial number, a name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDPatientStatus
    {
        public IHDEnumPatientStatus? ePatientStatusCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strPatientStatusName { get; set; }

        public string strInputCode { get; set; }
    }
}
