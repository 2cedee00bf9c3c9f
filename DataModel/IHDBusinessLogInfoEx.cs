/*
 * A business log entry together with its detail lines. It holds the master type and time, the
 * client and computer with name, IP and MAC address, and the user with the user's department. It
 * also has a department and a ward, each by code and name, plus strHDID and an operation text.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDBusinessLogInfoEx
    {
        public DateTime? dtAtDate { get; set; }

        public int? nBusinessMasterType { get; set; }

        public string strClientID { get; set; }

        public string strComputerID { get; set; }

        public string strComputerName { get; set; }

        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strDNABusinessOperateText { get; set; }

        public string strHDID { get; set; }

        public string strIPAddress { get; set; }

        public string strMacAddress { get; set; }

        public string strUserDeptCode { get; set; }

        public string strUserDeptName { get; set; }

        public string strUserID { get; set; }

        public string strUserName { get; set; }

        public string strWardCode { get; set; }

        public string strWardName { get; set; }

        /// <summary>
        /// Initialized to an empty list, so a newly built entry starts with no null details, though
        /// a caller can still assign null through the setter.
        /// </summary>
        public IHDBusinessEventDetailLogList clsListBusinessEventDetailLog { get; set; } = new IHDBusinessEventDetailLogList();
    }
}
