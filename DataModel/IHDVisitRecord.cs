/*
 * Visit row with patient ID, inpatient flag, visit number and date, department code and name,
 * doctor, diagnosis and charge.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDVisitRecord
    {
        public string strPatientID { get; set; }

        /// <summary>
        /// Three-state: null means the inpatient status was not set, which is distinct from false.
        /// </summary>
        public bool? blnIsInPat { get; set; }

        public int? nVisitNO { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strDoctor { get; set; }

        public string strDiag { get; set; }

        public double? dCharge { get; set; }
    }
}
