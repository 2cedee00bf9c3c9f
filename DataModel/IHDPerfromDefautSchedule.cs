/*
 * Holds one default schedule string for a given frequency description and administration, along
 * with a nullable serial number.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱默认执行时间
    /// </summary>
    public class IHDPerfromDefautSchedule
    {
        public int? nSerialNo { get; set; }
        public string strFreqDesc { get; set; }
        public string strAdministration { get; set; }
        public string strDefautSchedule { get; set; }
    }
}
