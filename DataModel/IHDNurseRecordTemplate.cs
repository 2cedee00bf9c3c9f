/*
 * One template: the nullable long lSeiralNo, a name and a value string, the int? nShareLever, the
 * creating and modifying users, the creating department, and the creation and modification times.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录单模板
    /// </summary>
    public class IHDNurseRecordTemplate
    {
        public DateTime? dtCreateTime { get; set; }

        public DateTime? dtModifyTime { get; set; }

        public long? lSeiralNo { get; set; }

        public int? nShareLever { get; set; }

        public string strCreateDept { get; set; }

        public string strCreateUser { get; set; }

        public string strModifyUser { get; set; }

        public string strTemplateName { get; set; }

        /// <summary>
        /// The template value is held as an opaque string; this class neither parses it nor limits
        /// its length.
        /// </summary>
        public string strTemplateValue { get; set; }
    }
}
