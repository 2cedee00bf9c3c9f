/*
 * Exam application hint for an exam class and subclass, holding a nullable serial number, reminder
 * text and relevant lab-test text.
 */
namespace EMRS.DataModel
{
    public class IHDExamApplyAssist
    {
        public long? lSerialNo { get; set; }

        public string strExamClass { get; set; }

        public string strExamRemind { get; set; }

        public string strExamSubClass { get; set; }

        public string strRelevantLabTest { get; set; }
    }
}
