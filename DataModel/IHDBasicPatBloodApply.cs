/*
 * Summary of one blood transfusion application: apply and gather dates, application number,
 * doctor, patient name and blood group, and a price kept as a string.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 输血申请单基本信息
    /// </summary>
    public class IHDBasicPatBloodApply
    {
        public DateTime? dtApplyDate { get; set; }

        public DateTime? dtGatherDate { get; set; }

        public string strApplyNum { get; set; }

        public string strDoctor { get; set; }

        public string strPatBloodGroup { get; set; }

        public string strPatName { get; set; }

        public string strPrice { get; set; }
    }
}
