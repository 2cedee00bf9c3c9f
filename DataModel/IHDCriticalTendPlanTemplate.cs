/*
 * Holds one critical-care nursing plan template: its name and text, section, share level, owning
 * ward code and name, creator, and create and modify times.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 危重病人护理计划单模板
    /// </summary>
    public class IHDCriticalTendPlanTemplate
    {
        public DateTime? dtCreateTime { get; set; }

        public string strCreatorName { get; set; }

        public DateTime? dtModifyTime { get; set; }

        public string strSectionName { get; set; }

        public int? nSerialNo { get; set; }

        public IHDEnumShareLevel? eShareLevel { get; set; }

        public string strTemplateName { get; set; }

        /// <summary>
        /// The whole template body is one string; this class does not parse it.
        /// </summary>
        public string strTemplateText { get; set; }

        public string strWardCode { get; set; }

        public string strWardName { get; set; }
    }
}
