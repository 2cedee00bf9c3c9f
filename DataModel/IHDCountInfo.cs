/*
 * Holds one labelled row of counts: strFlag names the row and each int? field holds one count,
 * null when not supplied.
 */
namespace EMRS.DataModel
{
    public class IHDCountInfo
    {
        public string strFlag { get; set; }

        public int? nInpAll { get; set; }

        public int? nPatCon { get; set; }

        public int? nADTRCon { get; set; }

        public int? nSURGCon { get; set; }

        public int? nHLTCon { get; set; }

        public int? nHLDCon { get; set; }

        public int? nHLZCon { get; set; }

        public int? nHLXCon { get; set; }

        public int? nConW { get; set; }

        public int? nConZ { get; set; }

        public int? nConP { get; set; }
    }
}
