/*
 * Holds one diagnosis comp group entry: code, name, serial number and input code.
 */
namespace EMRS.DataModel
{
    public class IHDDiagComp
    {
        public string strDiagCompGroupCode { get; set; }

        public string strDiagCompGroupName { get; set; }

        public int? nSerialNo { get; set; }

        public string strInputCode { get; set; }
    }
}
