/*
 * Heads one template bill: its ID, title and department. TemplateBillItemsId.TemplateBillId has
 * the same name and type.
 */
namespace ModelMapping
{
    /// <summary>
    /// TEMPLATE_BILL_MASTER: 门诊医生工作站模板计价单.
    /// </summary>
    public class TemplateBillMaster
    {
        public virtual string TemplateBillId { get; set; }

        public virtual string TemplateTitle { get; set; }

        public virtual string DeptCode { get; set; }
    }
}
