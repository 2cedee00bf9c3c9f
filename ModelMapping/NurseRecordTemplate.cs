/*
 * Maps one NURSE_RECORD_TEMPLATE row: a named template whose content is held in TemplateValue as a
 * string, with its creator, modifier, their times and a share level.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// NURSE_RECORD_TEMPLATE: 护理记录单模板
    /// </summary>
    public class NurseRecordTemplate
    {
        /// <summary>
        /// This key is non-nullable, so a new template carries 0 until a value is assigned.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual DateTime? CreateTime { get; set; }

        public virtual DateTime? ModifyTime { get; set; }

        public virtual decimal? ShareLevel { get; set; }

        public virtual string CreateDept { get; set; }

        public virtual string CreateUser { get; set; }

        public virtual string ModifyUser { get; set; }

        public virtual string TemplateName { get; set; }

        public virtual string TemplateValue { get; set; }
    }
}
