/*
 * One DICOM connection setting: IP address, AE name, port and transfer syntax. The port is a
 * nullable decimal, not an integer.
 */
namespace ModelMapping
{
    /// <summary>
    /// DICOM连接配置 DICOM_SETTING_INFO
    /// </summary>
    public class DicomSettingInfo
    {
        public virtual string IpAddress { get; set; }

        public virtual string AeName { get; set; }

        public virtual decimal? Port { get; set; }

        public virtual string TransferSyntax { get; set; }
    }
}
