/*
 * Maps one CRITICALTEND_PLAN_TEMPLATE row: a named template whose body is TemplateText, keyed by
 * the non-nullable SerialNo, with its creator, times, section, share level and ward.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// CRITICALTEND_PLAN_TEMPLATE: 危重病人护理计划单模板
    /// </summary>
    public class CriticaltendPlanTemplate
    {
        public virtual decimal SerialNo { get; set; }

        public virtual DateTime? CreateTime { get; set; }

        public virtual string CreatorName { get; set; }

        public virtual DateTime? ModifyTime { get; set; }

        public virtual string SectionName { get; set; }

        public virtual string ShareLevel { get; set; }

        public virtual string TemplateName { get; set; }

        public virtual string TemplateText { get; set; }

        public virtual string WardCode { get; set; }
    }
}
