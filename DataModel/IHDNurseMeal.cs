/*
 * One bed's row: order text, an int? bed number and a string bed label, the patient's name, and a
 * nullable IHDEnumNursingClass.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 病人的饮食及交代
    /// </summary>
    public class IHDNurseMeal
    {
        public string strOrderText { get; set; }

        public int? nBedNo { get; set; }

        public string strName { get; set; }

        public IHDEnumNursingClass? eNursingClass { get; set; }

        public string strBedLabel { get; set; }
    }
}
