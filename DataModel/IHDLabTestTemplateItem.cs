/*
 * One item of a template. Its lLabTestItemID-style key, lLabTestTemplateID, has the same name and
 * type as in IHDLabTestTemplateMaster. It also carries an item code, name and number, a nullable
 * charge item class and a charge item code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检验模板项目
    /// </summary>
    public class IHDLabTestTemplateItem
    {
        public long? lLabTestTemplateID { get; set; }

        public string strLabTestItemCode { get; set; }

        public string strLabTestItemName { get; set; }

        public int? nLabTestItemNo { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strChargeItemCode { get; set; }
    }
}
