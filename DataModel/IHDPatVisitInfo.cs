/*
 * Carries the full record of one patient visit. It holds the admission and discharge details, the
 * doctors and catalogue data, day counts for nursing levels and patient condition, blood data and
 * reactions, and costs and payments. It also holds personal, work and service details, next-of-kin
 * contacts, infection indicators and quality-control sign-off. Every value member is nullable or a
 * string, so any field may be absent.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatVisitInfo
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public string strDeptAdmissionTo { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public string strDeptDischargeFrom { get; set; }

        /// <summary>
        /// A nullable single character. The strDischargeDisposition string further down is a
        /// separate member and is not derived from this one by this class.
        /// </summary>
        public char? chDischargeDisposition { get; set; }

        public string strDoctorInCharge { get; set; }

        public string strChargeType { get; set; }

        public DateTime? dtCatalogDate { get; set; }

        public IHDEnumPatVisitFollowIndicator? eFollowIndicator { get; set; }

        public int? nAutopsyIndicator { get; set; }

        public int? nEmerTreatTimes { get; set; }

        public int? nEscEmerTimes { get; set; }

        /// <summary>
        /// Nursing-level day counts are spread over nSpecLevelNursDays, nFirstLevelNursDays,
        /// nSecondLevelNursDays and nThirdLevelNursDays, which are declared in different places.
        /// This class does not sum them or check them against the length of the stay.
        /// </summary>
        public int? nSpecLevelNursDays { get; set; }

        public int? nFirstLevelNursDays { get; set; }

        /// <summary>
        /// The blood type is a string, and its RH factor is kept apart in the nullable bool
        /// bBloodTypeRH. A null there means not recorded, rather than false.
        /// </summary>
        public string strBloodType { get; set; }

        public int? nBloodTranTimes { get; set; }

        public int? nBloodTranVol { get; set; }

        public int? nBloodtranReactTimes { get; set; }

        public string strAlergyDrugs { get; set; }

        public string strMrValue { get; set; }

        public string strMrQuality { get; set; }

        /// <summary>
        /// A number whose unit is held in the separate string strFollowintervalUnits; the unit is
        /// not validated here.
        /// </summary>
        public int? nFollowinterval { get; set; }

        public string strFollowintervalUnits { get; set; }

        public string strDirector { get; set; }

        public string strAttendingDoctor { get; set; }

        public string strCataloger { get; set; }

        public int? nSeriousCondDays { get; set; }

        public int? nCriticalCondDays { get; set; }

        public int? nICUDays { get; set; }

        public int? nCCUDays { get; set; }

        public int? nSecondLevelNursDays { get; set; }

        public int? nInfusionReactTime { get; set; }

        public int? nDecubitalUlcerTimes { get; set; }

        public string strMaritalStatus { get; set; }

        public string strIdentity { get; set; }

        public string strConsultingDoctor { get; set; }

        public bool? bBloodTypeRH { get; set; }

        /// <summary>
        /// dTotalCosts and dTotalPayments are independent nullable doubles, and no balance is
        /// computed from them here.
        /// </summary>
        public double? dTotalCosts { get; set; }

        public string strOccupation { get; set; }

        public string strServiceAgency { get; set; }

        public DateTime? dtConsultDate { get; set; }

        public double? dTotalPayments { get; set; }

        public IHDEnumPatAdmCondition? ePatAdmCondition { get; set; }

        /// <summary>
        /// Patient class appears both as this nullable enum and as the string strPatientClass, and
        /// the class keeps no link between the two.
        /// </summary>
        public IHDEnumPatientClass? ePatientClass { get; set; }

        public string strAdmissionClause { get; set; }

        public string strDeptAdmissionToName { get; set; }

        public string strDeptDischargeFromName { get; set; }

        public string strName { get; set; }

        public string strPatientClass { get; set; }

        public string strPatCondition { get; set; }

        public string strDischargeDisposition { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// nAge is stored beside dtDateOfBirth and is not computed from it, so the two can
        /// disagree.
        /// </summary>
        public DateTime? dtDateOfBirth { get; set; }

        public double? dBodyHeight { get; set; }

        public double? dBodyWeight { get; set; }

        public string strInpNo { get; set; }

        /// <summary>
        /// Sits beside strMaritalStatus declared earlier. Both are free strings, and no link
        /// between them is enforced.
        /// </summary>
        public string strMaritalStatusCode { get; set; }

        public int? nAge { get; set; }

        public string strArmedServicesName { get; set; }

        public string strTopUnitName { get; set; }

        public string strInsuranceNo { get; set; }

        public string strDutyName { get; set; }

        public IHDEnumServiceSystemIndicator? eServiceSystemIndicator { get; set; }

        public string strServiceSystemName { get; set; }

        public IHDEnumWorkStatus? eWorkStatus { get; set; }

        public string strOccuPationName { get; set; }

        public string strMailingAddress { get; set; }

        public string strZipCode { get; set; }

        public string strRelationShip { get; set; }

        public string strNextOfKin { get; set; }

        public string strNextOfKinAddress { get; set; }

        public string strNextOfKinPhone { get; set; }

        public string strNextOfKinZipCode { get; set; }

        public string strMedicalPayWay { get; set; }

        /// <summary>
        /// These three indicators are nullable ints rather than bools, so any integer can be
        /// stored, and null means unset.
        /// </summary>
        public int? nHbsAgIndicator { get; set; }

        public int? nHCVAbIndicator { get; set; }

        public int? nHIVAbIndicator { get; set; }

        public string strChiefDoctor { get; set; }

        public string strAdvancedStudiesDoctor { get; set; }

        public string strPracticeDoctorOfGraduate { get; set; }

        public string strPracticeDoctor { get; set; }

        public string strDoctorOfControlQuality { get; set; }

        public string strNurseOfControlQuality { get; set; }

        public DateTime? dtDateOfControlQuality { get; set; }

        public int? nFirstCaseIndicator { get; set; }

        public int? nThirdLevelNursDays { get; set; }

        public int? nTrainingInjuryIndicator { get; set; }

        public string strAdmittedBy { get; set; }

        public string strHospitalID { get; set; }
    }
}
