/*
 * Exam class entry holding a nullable serial number, a code, a name and an input code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检查类别.
    /// </summary>
    public class IHDExamClass
    {
        public int? nSerialNo { get; set; }

        public string strExamClassCode { get; set; }

        public string strExamClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
