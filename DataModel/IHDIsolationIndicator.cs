/*
 * Maps a nullable IHDEnumIsolationIndicator value to a serial number and a display name.
 */
namespace EMRS.DataModel
{
    public class IHDIsolationIndicator
    {
        public IHDEnumIsolationIndicator? eIsolationIndicator { get; set; }

        public int? nSerialNo { get; set; }

        public string strIsolationIndicatorName { get; set; }
    }
}
