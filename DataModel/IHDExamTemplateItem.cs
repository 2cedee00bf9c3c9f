/*
 * One item of an exam template: template id, item number, item code and name, and subclass name.
 */
namespace EMRS.DataModel
{
    public class IHDExamTemplateItem
    {
        public long? lExamTemplateID { get; set; }

        public int? nExamItemNo { get; set; }

        public string strExamItemCode { get; set; }

        public string strExamItemName { get; set; }

        public string strExamSubclassName { get; set; }
    }
}
