/*
 * Holds one handover rank dictionary entry: code, serial number, name, input code and priority.
 */
namespace EMRS.DataModel
{
    public class IHDDeliverRankDict
    {
        public string strDeliverRankCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strDeliverRankName { get; set; }

        public string strInputCode { get; set; }

        public int? nPriority { get; set; }
    }
}
