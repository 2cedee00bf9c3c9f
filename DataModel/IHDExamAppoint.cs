/*
 * Holds one exam appointment row that combines patient details, visit numbers, requester, clinical
 * notes and schedule data with the exam's number, class, subclass, item and cost. All members are
 * auto-properties with no logic. Dates, numbers and both enums are nullable, so null can mark an
 * absent value. eChargeIndicator and ePatientSource are enums without named members, so they hold
 * whatever value is cast into them. IHDExamOrder repeats most of these fields but keeps its items
 * in a list, in place of strItemID and strExamItem.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDExamAppoint
    {
        public double? dCosts { get; set; }

        public DateTime? dtBirthDate { get; set; }

        public DateTime? dtExamDateTime { get; set; }

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheduledDateTime { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public IHDEnumChargeIndicator? eChargeIndicator { get; set; }

        public IHDEnumPatientSource? ePatientSource { get; set; }

        public int? nBedNO { get; set; }

        public int? nVisitId { get; set; }

        public int? nVisitNO { get; set; }

        public string strChargeType { get; set; }

        public string strClinDiag { get; set; }

        public string strClinSymp { get; set; }

        public string strDeptName { get; set; }

        public string strExamClass { get; set; }

        public string strExamItem { get; set; }

        public string strExamNo { get; set; }

        public string strExamReason { get; set; }

        public string strExamSubClass { get; set; }

        public string strIdentity { get; set; }

        public string strInpNO { get; set; }

        public string strItemID { get; set; }

        public string strName { get; set; }

        public string strNotice { get; set; }

        public string strPatientID { get; set; }

        public string strPatientLocalID { get; set; }

        public string strPhysSign { get; set; }

        public string strRelevantDiag { get; set; }

        public string strRelevantLabTest { get; set; }

        public string strReqDeptName { get; set; }

        public string strReqMemo { get; set; }

        public string strReqPhysician { get; set; }

        public string strSex { get; set; }

        public string strTechnician { get; set; }
    }
}
