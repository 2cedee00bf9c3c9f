/*
 * One infectious disease report card with report number, type and date. It holds the patient's
 * identity, age, ID number, parent name, job, workplace, phone and address, and the stay and
 * department. It also holds onset, diagnosis and death dates, the disease classification and
 * names, the reporting doctor and the stations.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 传染病上报卡信息
    /// </summary>
    public class IHDInfectDiagRepInfo
    {
        public string strPatientID { get; set; }

        public DateTime? dtReportDate { get; set; }

        /// <summary>
        /// A visit id and nOutpID sit side by side, each nullable.
        /// </summary>
        public int? nVisitId { get; set; }

        public int? nOutpID { get; set; }

        public string strReportNo { get; set; }

        public string strReportType { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        /// <summary>
        /// Age is free text here, not a number, so values need parsing before any arithmetic.
        /// </summary>
        public string strAge { get; set; }

        public string strIdNo { get; set; }

        public string strParentsName { get; set; }

        public string strCareer { get; set; }

        public string strWorkingDepart { get; set; }

        public string strPhoneNumber { get; set; }

        public string strAddressType { get; set; }

        public string strAddress { get; set; }

        public string strInpNo { get; set; }

        public string strMedrecCatalog { get; set; }

        public string strPresenceDept { get; set; }

        public string strPresenceDeptName { get; set; }

        public DateTime? dtAdmissionDate { get; set; }

        public DateTime? dtStartInfectDate { get; set; }

        public DateTime? dtDiagDate { get; set; }

        public DateTime? dtDeceaseDate { get; set; }

        public string strInfectType { get; set; }

        public string strInfectCode { get; set; }

        public string strInfectName { get; set; }

        /// <summary>
        /// strJlinfectName, strBlinfectName and strOtherinfectName are separate name slots beside
        /// strInfectName; this type does not say which is filled.
        /// </summary>
        public string strJlinfectName { get; set; }

        public string strBlinfectName { get; set; }

        public string strOtherinfectName { get; set; }

        public string strDoctor { get; set; }

        public string strStation { get; set; }

        public string strPatnerStation { get; set; }

        public string strRemark { get; set; }
    }
}
