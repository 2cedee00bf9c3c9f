/*
 * Holds DICOM network settings: port, AE name, IP address and transfer syntax string.
 */
namespace EMRS.DataModel
{
    public class IHDDicomSettingInfo
    {
        public int? nPort { get; set; }

        public string strAEName { get; set; }

        public string strIP { get; set; }

        public string strTransferSyntax { get; set; }
    }
}
