/*
 * Clinic type row with a nullable serial number, two nullable double prices, and strings for
 * registration class, receipt class, code, item name, spec and unit.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊挂号类别
    /// </summary>
    public class IHDTBClinicTypeDict
    {
        public int? nSerialNO { get; set; }

        public string strClinicType { get; set; }

        public double? dPrice { get; set; }

        /// <summary>
        /// dPrice and dClinicPrice are stored separately; no member sums or compares them.
        /// </summary>
        public double? dClinicPrice { get; set; }

        public string strRegClass { get; set; }

        public string strRegRcptClass { get; set; }

        public string strRegCode { get; set; }

        public string strRegItemName { get; set; }

        public string strRegSpec { get; set; }

        public string strRegUnit { get; set; }
    }
}
