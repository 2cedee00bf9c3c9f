/*
 * Template bill header with ID, title and department, holding a list of IHDTemplateBillItems
 * lines.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 模板计价单与其项目.
    /// </summary>
    public class IHDTemplateBillMaster
    {
        public string strTemplateBillId { get; set; }

        public string strTemplateTitle { get; set; }

        public string strDeptCode { get; set; }

        /// <summary>
        /// Starts as an empty list, so items can be added without a null check; the setter can
        /// still replace it with null.
        /// </summary>
        public List<IHDTemplateBillItems> clsListTemplateBillItems { get; set; } = new List<IHDTemplateBillItems>();
    }
}
