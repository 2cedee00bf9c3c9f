/*
 * A flat record of one blood transfusion application, keyed by application number and patient. It
 * holds the patient's details, the applying department and staff, the blood group, history, test
 * values, purpose and price.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 输血申请单
    /// </summary>
    public class IHDPatBloodApply
    {
        /// <summary>
        /// A nullable bool, so an unrecorded value is null rather than false.
        /// </summary>
        public bool? bBloodTypeRH { get; set; }

        /// <summary>
        /// Test values are spread across nullable doubles, nullable ints and strings, so each
        /// member's type must be checked before comparing or computing.
        /// </summary>
        public double? dALT { get; set; }

        public double? dBloodSum { get; set; }

        public double? dHCT { get; set; }

        public DateTime? dtApplyDate { get; set; }

        public DateTime? dtBirthDay { get; set; }

        public DateTime? dtGatherDate { get; set; }

        public DateTime? dtLastBloodDate { get; set; }

        /// <summary>
        /// These history counts are nullable ints, so a missing count is null rather than zero.
        /// </summary>
        public int? nBirthTO { get; set; }

        public int? nBloodHistory { get; set; }

        public int? nCyesis { get; set; }

        public int? nHematin { get; set; }

        public int? nLeucocyte { get; set; }

        public int? nPlatelet { get; set; }

        public string strApplyNum { get; set; }

        public string strBloodDiagnose { get; set; }

        public string strBloodInuse { get; set; }

        public string strBloodPaper { get; set; }

        public string strBloodPurpose { get; set; }

        public string strBloodTaboo { get; set; }

        public string strDeptCode { get; set; }

        public string strDirector { get; set; }

        public string strDoctor { get; set; }

        public string strFeeType { get; set; }

        public string strHBSAG { get; set; }

        public string strHCV { get; set; }

        public string strHIV { get; set; }

        public string strInpNo { get; set; }

        public string strMD { get; set; }

        public string strPatBloodGroup { get; set; }

        public string strPatientID { get; set; }

        public string strPatName { get; set; }

        public string strPatSex { get; set; }

        public string strPatSource { get; set; }

        public string strPhysician { get; set; }

        /// <summary>
        /// The price is a string, not a number, so it must be parsed before any arithmetic.
        /// </summary>
        public string strPrice { get; set; }
    }
}
