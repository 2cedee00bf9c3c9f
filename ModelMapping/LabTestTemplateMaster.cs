/*
 * A template row of LAB_TEST_TEMPLATE_MASTER, keyed in Mappings by LabTestTemplateId, a nullable
 * decimal like the one in LabTestTemplateItemsId.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 检验模板 LAB_TEST_TEMPLATE_MASTER
    /// </summary>
    public class LabTestTemplateMaster
    {
        public virtual decimal? LabTestTemplateId { get; set; }

        public virtual string LabTestTemplateName { get; set; }

        public virtual DateTime? CreateDate { get; set; }

        public virtual string CreateDept { get; set; }

        public virtual string CreateDoctor { get; set; }
    }
}
