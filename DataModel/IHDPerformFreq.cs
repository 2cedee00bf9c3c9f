/*
 * A frequency entry: a serial number, a description, a counter, an interval and the interval's
 * unit string.
 */
namespace EMRS.DataModel
{
    public class IHDPerformFreq
    {
        public int? nSerialNo { get; set; }

        public string strFreqDesc { get; set; }

        public int? nFreqCounter { get; set; }

        public int? nFreqInterval { get; set; }

        public string strFreqIntervalUnits { get; set; }
    }
}
