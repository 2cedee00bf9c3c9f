/*
 * Filters plan templates by share level, section name, creator name and ward code; null fields
 * stay unset.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 危重病人护理计划单模板检索条件
    /// </summary>
    public class IHDCriticalTendPlanTemplateQry
    {
        public IHDEnumShareLevel? eShareLevel { get; set; }

        public string strSectionName { get; set; }

        public string strCreatorName { get; set; }

        public string strWardCode { get; set; }
    }
}
