/*
 * Exam subclass entry holding a nullable serial number, an exam class name, a subclass name and an
 * input code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检查子类.
    /// </summary>
    public class IHDExamSubClass
    {
        public int? nSerialNo { get; set; }

        public string strExamClassName { get; set; }

        public string strExamSubClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
