/*
 * One examination item: an item number, code, name, subclass, the exam number it carries, and a
 * nullable double cost.
 */
namespace EMRS.DataModel
{
    public class IHDPatExamItem
    {
        public double? dCosts { get; set; }

        public int? nExamItemNo { get; set; }

        public string strExamItem { get; set; }

        public string strExamItemCode { get; set; }

        public string strExamNo { get; set; }

        public string strExamSubClass { get; set; }
    }
}
