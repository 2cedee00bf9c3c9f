/*
 * Header of a business event log: client, computer and user IDs, with the master type and the
 * result as nullable integers.
 */
namespace EMRS.DataModel
{
    public class IHDBusinessEventMasterLog
    {
        public string strClientID { get; set; }

        public string strComputerID { get; set; }

        public string strUserID { get; set; }

        public int? nBusinessMasterType { get; set; }

        public int? nBusinessResult { get; set; }
    }
}
