/*
 * Header of a template: a nullable long id, the template name, the creating department and doctor,
 * the creation date, and a separate department name string.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 检验模板
    /// </summary>
    public class IHDLabTestTemplateMaster
    {
        public DateTime? dtCreateDate { get; set; }

        public long? lLabTestTemplateID { get; set; }

        public string strCreateDept { get; set; }

        public string strCreateDoctor { get; set; }

        public string strLabTestTemplateName { get; set; }

        public string strDeptName { get; set; }
    }
}
