/*
 * Describes one workstation: its ID, name, hardware ID, IP and MAC address, department and ward
 * codes, secret level, position and a validity flag.
 */
namespace EMRS.DataModel
{
    public class IHDComputerInfo
    {
        public IHDEnumSecretLevel? eSecretLevel { get; set; }

        public string strComputerID { get; set; }

        public string strComputerName { get; set; }

        public string strDeptCode { get; set; }

        public string strHDID { get; set; }

        public string strIPAddress { get; set; }

        public string strMacAddress { get; set; }

        public string strWardCode { get; set; }

        /// <summary>
        /// A nullable bool, so null stays distinct from an explicit false.
        /// </summary>
        public bool? bValid { get; set; }

        public IHDEnumPosition? ePosition { get; set; }
    }
}
