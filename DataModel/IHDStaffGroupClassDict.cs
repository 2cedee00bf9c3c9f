/*
 * Holds a nullable serial number and a group class string.
 */
namespace EMRS.DataModel
{
    public class IHDStaffGroupClassDict
    {
        public int? nSerialNo { get; set; }

        public string strGroupClass { get; set; }
    }
}
