/*
 * One cross-match record. It names the patient with department by code and name, fee type, blood
 * group and RH, and the application ID. It then holds the match sheet ID, the blood ID, the result
 * text, the match date and operator, and a stop date.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 配血信息
    /// </summary>
    public class IHDBloodMatchInfo
    {
        public string strPatientName { get; set; }

        public string strDeptCode { get; set; }

        public string strPatientID { get; set; }

        public string strFeeType { get; set; }

        public string strApplyId { get; set; }

        public string strPatBloodGroup { get; set; }

        public string strRH { get; set; }

        public string strDeptName { get; set; }

        public string strMatchSheetID { get; set; }

        public string strBloodID { get; set; }

        public string strMatchResult { get; set; }

        public DateTime? dtMatchDate { get; set; }

        public string strMatchOperator { get; set; }

        public DateTime? dtStopDate { get; set; }
    }
}
