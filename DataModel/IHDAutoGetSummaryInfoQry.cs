/*
 * Names a patient visit by patient ID and visit number. It also carries six strings of order codes
 * and department codes, each held as one string rather than as a list.
 */
namespace EMRS.DataModel
{
    public class IHDAutoGetSummaryInfoQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strTJHLOrderCodes { get; set; }

        public string strYJHLOrderCodes { get; set; }

        public string strEJHLOrderCodes { get; set; }

        public string strSJHLOrderCodes { get; set; }

        public string strICUDeptCodes { get; set; }

        public string strCCUDeptCodes { get; set; }
    }
}
