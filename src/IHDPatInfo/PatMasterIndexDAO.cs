/*
 * Reads and updates patient master-index and visit data through the one NHibernate session held by
 * BaseDAO. Most methods run a caller-built SQL or HQL string and copy each row into a model object
 * by column position through DataTransactionMethod converters, so each select list must match the
 * index order its reader uses. List readers clear the caller's list, except the unpaged
 * medical-viewer lookup, and return its count. Single-object and scalar readers return 1 when a
 * value arrived and 0 otherwise. BeginTrans and TakeExecProc share the session's transaction.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;
using System.Collections;
using System.Data;
using NHibernate.Transform;
using NHibernate.Criterion;
using System.Configuration;

namespace DataDeal.IHDPatInfo {
    /// <summary>
    /// 患者主索引主表数据访问实现类
    /// </summary>
    public class PatMasterIndexDAO : BaseDAO, IPatMasterIndex<EMRS.DataModel.IHDPatBasicInfo> {

        /// <summary>
        /// Hands the session to BaseDAO, which exposes it as the session member used by every query
        /// and update below. Nothing in this class opens, closes or disposes that session, so its
        /// lifetime, its first-level cache and any transaction on it belong to whoever created the
        /// DAO, and several DAOs built on the same session see each other's pending changes.
        /// </summary>
        public PatMasterIndexDAO(ISession _ISession) : base(_ISession) { }

        /// <summary>
        /// 使用ID加载持久类实例，如不存在返回null
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PatMasterIndex load(string id) {
            // Get looks the entity up by primary key, consulting the session's first-level cache
            // before going to the database, so a PatMasterIndex already loaded in this session
            // comes back without a new query. The id must be of the key type mapped for
            // PatMasterIndex.
            PatMasterIndex result = session.Get<PatMasterIndex>(id);
            return result;
        }
        /// <summary>
        /// 使用患者ID和就诊ID加载就诊持久类实例，如不存在返回null
        /// </summary>
        /// <param name="strPatientId">patientid</param>
        /// <param name="decVisitId">visitid</param>
        /// <returns></returns>
        public PatVisit load(string strPatientId, decimal decVisitId) {
            // PatVisit is keyed by a composite id, so the patient id and visit number are wrapped
            // in a PatVisitId and compared as one key; both parts must match a stored visit. The
            // visit number is a decimal here, while the readers below convert visit columns with
            // GetIntValue.
            PatVisit result = session.Get<PatVisit>(new PatVisitId(strPatientId, decVisitId));
            return result;
        }

        /// <summary>
        /// 获取患者的基本信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatBasicInfo"></param>
        /// <returns></returns>
        public int GetPatBasicInfo(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strHql, ref IHDPatBasicInfoList clsListPatBasicInfo) {
            int nRet = 0;
            // The ref list must be non-null, since Clear is called on it directly. It is emptied
            // and refilled in place, never replaced, so if OpenSQL or the query throws the caller
            // is left holding an empty list rather than the previous page.
            clsListPatBasicInfo.Clear();
            
            // OpenSQL sets nPageCount and returns the statement of the page, which is what runs.
            string strSql = IHDFormatSQL.OpenSQL(nPageIndex, nPageSize, nRecordCount, ref nPageCount, strHql, base.session);

            // The paged statement is native SQL, so with several selected columns each row comes
            // back as an object array, which the foreach casts to IList and reads by position. A
            // select of a single column would return bare values and fail that cast.
            IList lst = session.CreateSQLQuery(strSql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    // Columns 0 to 25 are read strictly by index, so the select list behind strHql
                    // must name these fields in exactly this order. A reordered select puts values
                    // into the wrong fields without complaint, and a shorter one throws when an
                    // index is past the end of the row.
                    IHDPatBasicInfo clsPatBasicInfo = new IHDPatBasicInfo();
                    clsPatBasicInfo.dtDateOfBirth   = DataTransactionMethod.GetDateTimeValue(obj[0]);
                    clsPatBasicInfo.strBirthPlace   = DataTransactionMethod.GetStrValue(obj[1]);
                    clsPatBasicInfo.strChargeType   = DataTransactionMethod.GetStrValue(obj[2]);
                    clsPatBasicInfo.strIdentity     = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatBasicInfo.strInpNo        = DataTransactionMethod.GetStrValue(obj[4]);
                    clsPatBasicInfo.strMailingAddress = DataTransactionMethod.GetStrValue(obj[5]);
                    clsPatBasicInfo.strName         = DataTransactionMethod.GetStrValue(obj[6]);
                    clsPatBasicInfo.strNamePhonetic = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatBasicInfo.strNextOfKin    = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatBasicInfo.strNextOfKinPhone = DataTransactionMethod.GetStrValue(obj[9]);
                    clsPatBasicInfo.strPatientID    = DataTransactionMethod.GetStrValue(obj[10]);
                    clsPatBasicInfo.strSex          = DataTransactionMethod.GetStrValue(obj[11]);
                    clsPatBasicInfo.strZipCode      = DataTransactionMethod.GetStrValue(obj[12]);
                    clsPatBasicInfo.strNation       = DataTransactionMethod.GetStrValue(obj[13]);
                    clsPatBasicInfo.strPhoneNumberHome = DataTransactionMethod.GetStrValue(obj[14]);
                    clsPatBasicInfo.strNextOfKinZipCode = DataTransactionMethod.GetStrValue(obj[15]);
                    clsPatBasicInfo.strIDNO         = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatBasicInfo.strPhoneNumberBusiness = DataTransactionMethod.GetStrValue(obj[17]);
                    clsPatBasicInfo.strNextOfKinAddr = DataTransactionMethod.GetStrValue(obj[18]);
                    clsPatBasicInfo.strRelationship = DataTransactionMethod.GetStrValue(obj[19]);
                    clsPatBasicInfo.strBirthPlaceName = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatBasicInfo.strNationCode   = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatBasicInfo.strCityzenShipName = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatBasicInfo.strUnitInContrName = DataTransactionMethod.GetStrValue(obj[23]);
                    // The sex code is taken from column 24 as a single character through
                    // GetCharValue, separate from the sex text already read from column 11, so the
                    // query has to supply both forms.
                    clsPatBasicInfo.chSexCode       = DataTransactionMethod.GetCharValue(obj[24]);
                    // The secret level arrives as a number: GetIntValue converts the raw column
                    // first and the integer is then handed to GetEnumValue for IHDEnumSecretLevel.
                    // A column holding a character code instead of a number would have to go
                    // through GetCharValue as other enums in this class do.
                    clsPatBasicInfo.eSecretLevel    = DataTransactionMethod.GetEnumValue<IHDEnumSecretLevel>(DataTransactionMethod.GetIntValue(obj[25]));
                    //如果照片等附件有需要的到时候传数据进来就行了..
                    clsListPatBasicInfo.Add(clsPatBasicInfo);
                }
                // The return is the list's count after filling, which equals the number of rows on
                // this page. When List yields null the method skips the loop and returns 0 with
                // the list already cleared.
                nRet = clsListPatBasicInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 获取就诊信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatVisitInfo"></param>
        /// <returns></returns>
        public int GetPatVisitInfo(string strHql, ref IHDPatVisitInfoList clsListPatVisitInfo) {
            int nRet = 0;
            // Clearing happens before the query runs, so a failing query leaves the list empty and
            // a successful one holds exactly one item per returned row, with duplicate rows from a
            // join giving duplicate items.
            clsListPatVisitInfo.Clear();
            // Despite its name, strHql is run as native SQL through CreateSQLQuery. The select
            // must return at least 90 columns, indexes 0 to 89, in the order read below; the CDR
            // variant further down expects one more.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDPatVisitInfo clsPatVisitInfo     = new IHDPatVisitInfo();
                    clsPatVisitInfo.strPatientID        = DataTransactionMethod.GetStrValue(obj[0]);
                    clsPatVisitInfo.nVisitID            = DataTransactionMethod.GetIntValue(obj[1]);
                    clsPatVisitInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                    clsPatVisitInfo.strDeptAdmissionTo  = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatVisitInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(obj[4]);
                    clsPatVisitInfo.strDeptDischargeFrom = DataTransactionMethod.GetStrValue(obj[5]);   
                    // Discharge disposition is stored twice: here as the one-character code from
                    // column 6, and again at column 52 as text in strDischargeDisposition, so the
                    // query must deliver both the code and its display form.
                    clsPatVisitInfo.chDischargeDisposition = DataTransactionMethod.GetCharValue(obj[6]);
                    clsPatVisitInfo.strDoctorInCharge   = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatVisitInfo.strChargeType       = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatVisitInfo.dtCatalogDate       = DataTransactionMethod.GetDateTimeValue(obj[9]);
                    // The follow-up indicator is read as an integer before being mapped to
                    // IHDEnumPatVisitFollowIndicator, whereas admission condition and patient
                    // class at columns 44 and 45 go through GetCharValue, so those two columns
                    // must hold character codes rather than numbers.
                    clsPatVisitInfo.eFollowIndicator    = DataTransactionMethod.GetEnumValue<IHDEnumPatVisitFollowIndicator>(DataTransactionMethod.GetIntValue(obj[10]));
                    clsPatVisitInfo.nAutopsyIndicator   = DataTransactionMethod.GetIntValue(obj[11]);
                    clsPatVisitInfo.nEmerTreatTimes     = DataTransactionMethod.GetIntValue(obj[12]);
                    clsPatVisitInfo.nEscEmerTimes       = DataTransactionMethod.GetIntValue(obj[13]);
                    clsPatVisitInfo.nSpecLevelNursDays  = DataTransactionMethod.GetIntValue(obj[14]);
                    clsPatVisitInfo.nFirstLevelNursDays = DataTransactionMethod.GetIntValue(obj[15]);
                    clsPatVisitInfo.strBloodType        = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatVisitInfo.nBloodTranTimes     = DataTransactionMethod.GetIntValue(obj[17]);
                    clsPatVisitInfo.nBloodTranVol       = DataTransactionMethod.GetIntValue(obj[18]);
                    clsPatVisitInfo.nBloodtranReactTimes = DataTransactionMethod.GetIntValue(obj[19]);
                    clsPatVisitInfo.strAlergyDrugs      = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatVisitInfo.strMrValue          = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatVisitInfo.strMrQuality        = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatVisitInfo.nFollowinterval     = DataTransactionMethod.GetIntValue(obj[23]);
                    clsPatVisitInfo.strFollowintervalUnits = DataTransactionMethod.GetStrValue(obj[24]);
                    clsPatVisitInfo.strDirector         = DataTransactionMethod.GetStrValue(obj[25]);
                    clsPatVisitInfo.strAttendingDoctor  = DataTransactionMethod.GetStrValue(obj[26]);
                    clsPatVisitInfo.strCataloger        = DataTransactionMethod.GetStrValue(obj[27]);
                    clsPatVisitInfo.nSeriousCondDays    = DataTransactionMethod.GetIntValue(obj[28]);
                    clsPatVisitInfo.nCriticalCondDays   = DataTransactionMethod.GetIntValue(obj[29]);
                    clsPatVisitInfo.nICUDays            = DataTransactionMethod.GetIntValue(obj[30]);
                    clsPatVisitInfo.nCCUDays            = DataTransactionMethod.GetIntValue(obj[31]);
                    clsPatVisitInfo.nSecondLevelNursDays = DataTransactionMethod.GetIntValue(obj[32]);
                    clsPatVisitInfo.nInfusionReactTime   = DataTransactionMethod.GetIntValue(obj[33]);
                    clsPatVisitInfo.nDecubitalUlcerTimes = DataTransactionMethod.GetIntValue(obj[34]);
                    clsPatVisitInfo.strMaritalStatus     = DataTransactionMethod.GetStrValue(obj[35]);
                    clsPatVisitInfo.strIdentity          = DataTransactionMethod.GetStrValue(obj[36]);
                    clsPatVisitInfo.strConsultingDoctor  = DataTransactionMethod.GetStrValue(obj[37]);
                    // The Rh column is read as text and passed to
                    // CIHDDBAccessMethod.ChangeBloodTypeRH, whose result is stored in
                    // bBloodTypeRH; how a given text value is interpreted is decided entirely by
                    // that helper.
                    clsPatVisitInfo.bBloodTypeRH         = CIHDDBAccessMethod.ChangeBloodTypeRH(DataTransactionMethod.GetStrValue(obj[38]));
                    clsPatVisitInfo.dTotalCosts          = DataTransactionMethod.GetDoubleValue(obj[39]);
                    clsPatVisitInfo.strOccupation        = DataTransactionMethod.GetStrValue(obj[40]);
                    clsPatVisitInfo.strServiceAgency     = DataTransactionMethod.GetStrValue(obj[41]);
                    clsPatVisitInfo.dtConsultDate        = DataTransactionMethod.GetDateTimeValue(obj[42]);
                    clsPatVisitInfo.dTotalPayments       = DataTransactionMethod.GetDoubleValue(obj[43]);
                    // Admission condition and patient class are character-coded enums:
                    // GetCharValue extracts the code and GetEnumValue maps it. Their readable text
                    // comes separately from columns 50 and 51.
                    clsPatVisitInfo.ePatAdmCondition     = DataTransactionMethod.GetEnumValue<IHDEnumPatAdmCondition>(DataTransactionMethod.GetCharValue(obj[44]));
                    clsPatVisitInfo.ePatientClass        = DataTransactionMethod.GetEnumValue<IHDEnumPatientClass>(DataTransactionMethod.GetCharValue(obj[45]));
                    clsPatVisitInfo.strAdmissionClause   = DataTransactionMethod.GetStrValue(obj[46]);
                    clsPatVisitInfo.strDeptAdmissionToName = DataTransactionMethod.GetStrValue(obj[47]);         
                    clsPatVisitInfo.strDeptDischargeFromName = DataTransactionMethod.GetStrValue(obj[48]);      
                    clsPatVisitInfo.strName              = DataTransactionMethod.GetStrValue(obj[49]);
                    clsPatVisitInfo.strPatientClass      = DataTransactionMethod.GetStrValue(obj[50]);
                    clsPatVisitInfo.strPatCondition      = DataTransactionMethod.GetStrValue(obj[51]);
                    clsPatVisitInfo.strDischargeDisposition = DataTransactionMethod.GetStrValue(obj[52]);
                    clsPatVisitInfo.strSex               = DataTransactionMethod.GetStrValue(obj[53]);
                    clsPatVisitInfo.dtDateOfBirth        = DataTransactionMethod.GetDateTimeValue(obj[54]);
                    clsPatVisitInfo.dBodyHeight          = DataTransactionMethod.GetDoubleValue(obj[55]);
                    clsPatVisitInfo.dBodyWeight          = DataTransactionMethod.GetDoubleValue(obj[56]);
                    clsPatVisitInfo.strInpNo             = DataTransactionMethod.GetStrValue(obj[57]);
                    clsPatVisitInfo.strMaritalStatusCode = DataTransactionMethod.GetStrValue(obj[58]);
                    // Age goes through GetIntValue here for every row, unlike the CDR variant and
                    // GetPatVisitLastInfo, which assign nAge only when the column is neither null
                    // nor DBNull and otherwise leave the model's own value.
                    clsPatVisitInfo.nAge                 = DataTransactionMethod.GetIntValue(obj[59]);
                    clsPatVisitInfo.strArmedServicesName = DataTransactionMethod.GetStrValue(obj[60]);
                    clsPatVisitInfo.strTopUnitName       = DataTransactionMethod.GetStrValue(obj[61]);
                    clsPatVisitInfo.strInsuranceNo       = DataTransactionMethod.GetStrValue(obj[62]);
                    clsPatVisitInfo.strDutyName          = DataTransactionMethod.GetStrValue(obj[63]);
                    // Service system indicator here and work status at column 66 are integer-coded
                    // enums, converted with GetIntValue before GetEnumValue, while their names
                    // arrive as text in columns 65 and 67.
                    clsPatVisitInfo.eServiceSystemIndicator = DataTransactionMethod.GetEnumValue<IHDEnumServiceSystemIndicator>(DataTransactionMethod.GetIntValue(obj[64]));
                    clsPatVisitInfo.strServiceSystemName = DataTransactionMethod.GetStrValue(obj[65]);
                    clsPatVisitInfo.eWorkStatus          = DataTransactionMethod.GetEnumValue<IHDEnumWorkStatus>(DataTransactionMethod.GetIntValue(obj[66]));
                    clsPatVisitInfo.strOccuPationName    = DataTransactionMethod.GetStrValue(obj[67]);
                    clsPatVisitInfo.strMailingAddress    = DataTransactionMethod.GetStrValue(obj[68]);
                    clsPatVisitInfo.strZipCode           = DataTransactionMethod.GetStrValue(obj[69]);
                    clsPatVisitInfo.strRelationShip      = DataTransactionMethod.GetStrValue(obj[70]);
                    clsPatVisitInfo.strNextOfKin         = DataTransactionMethod.GetStrValue(obj[71]);
                    clsPatVisitInfo.strNextOfKinAddress  = DataTransactionMethod.GetStrValue(obj[72]);
                    clsPatVisitInfo.strNextOfKinPhone    = DataTransactionMethod.GetStrValue(obj[73]);
                    clsPatVisitInfo.strNextOfKinZipCode  = DataTransactionMethod.GetStrValue(obj[74]);
                    clsPatVisitInfo.strMedicalPayWay     = DataTransactionMethod.GetStrValue(obj[75]);
                    clsPatVisitInfo.nHbsAgIndicator      = DataTransactionMethod.GetIntValue(obj[76]);
                    clsPatVisitInfo.nHCVAbIndicator      = DataTransactionMethod.GetIntValue(obj[77]);
                    clsPatVisitInfo.nHIVAbIndicator      = DataTransactionMethod.GetIntValue(obj[78]);
                    clsPatVisitInfo.strChiefDoctor       = DataTransactionMethod.GetStrValue(obj[79]);
                    clsPatVisitInfo.strAdvancedStudiesDoctor = DataTransactionMethod.GetStrValue(obj[80]);
                    clsPatVisitInfo.strPracticeDoctorOfGraduate = DataTransactionMethod.GetStrValue(obj[81]);
                    clsPatVisitInfo.strPracticeDoctor    = DataTransactionMethod.GetStrValue(obj[82]);
                    clsPatVisitInfo.strDoctorOfControlQuality = DataTransactionMethod.GetStrValue(obj[83]);
                    clsPatVisitInfo.strNurseOfControlQuality = DataTransactionMethod.GetStrValue(obj[84]);
                    clsPatVisitInfo.dtDateOfControlQuality   = DataTransactionMethod.GetDateTimeValue(obj[85]);
                    clsPatVisitInfo.nFirstCaseIndicator      = DataTransactionMethod.GetIntValue(obj[86]);
                    clsPatVisitInfo.nThirdLevelNursDays      = DataTransactionMethod.GetIntValue(obj[87]); 
                    clsPatVisitInfo.nTrainingInjuryIndicator = DataTransactionMethod.GetIntValue(obj[88]);
                    clsPatVisitInfo.strAdmittedBy            = DataTransactionMethod.GetStrValue(obj[89]);
                    // Each row produces a new IHDPatVisitInfo and nothing merges rows with the
                    // same patient and visit, so a query that joins to a table with several rows
                    // per visit yields several list items for it.
                    clsListPatVisitInfo.Add(clsPatVisitInfo);
                }
                nRet = clsListPatVisitInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 获取就诊信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatVisitInfo"></param>
        /// <returns></returns>
        public int GetPatVisitInfo_forCDR(string strHql, ref IHDPatVisitInfoList clsListPatVisitInfo) {
            int nRet = 0;
            // The list is cleared up front, so only this call's rows remain in it whether or not
            // the query succeeds.
            clsListPatVisitInfo.Clear();
            // Same 90-column layout as GetPatVisitInfo with one addition, the hospital id at
            // column 90, so the select must return 91 columns in this order.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDPatVisitInfo clsPatVisitInfo     = new IHDPatVisitInfo();
                    clsPatVisitInfo.strPatientID        = DataTransactionMethod.GetStrValue(obj[0]);
                    clsPatVisitInfo.nVisitID            = DataTransactionMethod.GetIntValue(obj[1]);
                    clsPatVisitInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                    clsPatVisitInfo.strDeptAdmissionTo  = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatVisitInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(obj[4]);
                    clsPatVisitInfo.strDeptDischargeFrom = DataTransactionMethod.GetStrValue(obj[5]);   
                    clsPatVisitInfo.chDischargeDisposition = DataTransactionMethod.GetCharValue(obj[6]);
                    clsPatVisitInfo.strDoctorInCharge   = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatVisitInfo.strChargeType       = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatVisitInfo.dtCatalogDate       = DataTransactionMethod.GetDateTimeValue(obj[9]);
                    clsPatVisitInfo.eFollowIndicator    = DataTransactionMethod.GetEnumValue<IHDEnumPatVisitFollowIndicator>(DataTransactionMethod.GetIntValue(obj[10]));
                    clsPatVisitInfo.nAutopsyIndicator   = DataTransactionMethod.GetIntValue(obj[11]);
                    clsPatVisitInfo.nEmerTreatTimes     = DataTransactionMethod.GetIntValue(obj[12]);
                    clsPatVisitInfo.nEscEmerTimes       = DataTransactionMethod.GetIntValue(obj[13]);
                    clsPatVisitInfo.nSpecLevelNursDays  = DataTransactionMethod.GetIntValue(obj[14]);
                    clsPatVisitInfo.nFirstLevelNursDays = DataTransactionMethod.GetIntValue(obj[15]);
                    clsPatVisitInfo.strBloodType        = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatVisitInfo.nBloodTranTimes     = DataTransactionMethod.GetIntValue(obj[17]);
                    clsPatVisitInfo.nBloodTranVol       = DataTransactionMethod.GetIntValue(obj[18]);
                    clsPatVisitInfo.nBloodtranReactTimes = DataTransactionMethod.GetIntValue(obj[19]);
                    clsPatVisitInfo.strAlergyDrugs      = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatVisitInfo.strMrValue          = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatVisitInfo.strMrQuality        = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatVisitInfo.nFollowinterval     = DataTransactionMethod.GetIntValue(obj[23]);
                    clsPatVisitInfo.strFollowintervalUnits = DataTransactionMethod.GetStrValue(obj[24]);
                    clsPatVisitInfo.strDirector         = DataTransactionMethod.GetStrValue(obj[25]);
                    clsPatVisitInfo.strAttendingDoctor  = DataTransactionMethod.GetStrValue(obj[26]);
                    clsPatVisitInfo.strCataloger        = DataTransactionMethod.GetStrValue(obj[27]);
                    clsPatVisitInfo.nSeriousCondDays    = DataTransactionMethod.GetIntValue(obj[28]);
                    clsPatVisitInfo.nCriticalCondDays   = DataTransactionMethod.GetIntValue(obj[29]);
                    clsPatVisitInfo.nICUDays            = DataTransactionMethod.GetIntValue(obj[30]);
                    clsPatVisitInfo.nCCUDays            = DataTransactionMethod.GetIntValue(obj[31]);
                    clsPatVisitInfo.nSecondLevelNursDays = DataTransactionMethod.GetIntValue(obj[32]);
                    clsPatVisitInfo.nInfusionReactTime   = DataTransactionMethod.GetIntValue(obj[33]);
                    clsPatVisitInfo.nDecubitalUlcerTimes = DataTransactionMethod.GetIntValue(obj[34]);
                    clsPatVisitInfo.strMaritalStatus     = DataTransactionMethod.GetStrValue(obj[35]);
                    clsPatVisitInfo.strIdentity          = DataTransactionMethod.GetStrValue(obj[36]);
                    clsPatVisitInfo.strConsultingDoctor  = DataTransactionMethod.GetStrValue(obj[37]);
                    clsPatVisitInfo.bBloodTypeRH         = CIHDDBAccessMethod.ChangeBloodTypeRH(DataTransactionMethod.GetStrValue(obj[38]));
                    clsPatVisitInfo.dTotalCosts          = DataTransactionMethod.GetDoubleValue(obj[39]);
                    clsPatVisitInfo.strOccupation        = DataTransactionMethod.GetStrValue(obj[40]);
                    clsPatVisitInfo.strServiceAgency     = DataTransactionMethod.GetStrValue(obj[41]);
                    clsPatVisitInfo.dtConsultDate        = DataTransactionMethod.GetDateTimeValue(obj[42]);
                    clsPatVisitInfo.dTotalPayments       = DataTransactionMethod.GetDoubleValue(obj[43]);
                    clsPatVisitInfo.ePatAdmCondition     = DataTransactionMethod.GetEnumValue<IHDEnumPatAdmCondition>(DataTransactionMethod.GetCharValue(obj[44]));
                    clsPatVisitInfo.ePatientClass        = DataTransactionMethod.GetEnumValue<IHDEnumPatientClass>(DataTransactionMethod.GetCharValue(obj[45]));
                    clsPatVisitInfo.strAdmissionClause   = DataTransactionMethod.GetStrValue(obj[46]);
                    clsPatVisitInfo.strDeptAdmissionToName = DataTransactionMethod.GetStrValue(obj[47]);
                    clsPatVisitInfo.strDeptDischargeFromName = DataTransactionMethod.GetStrValue(obj[48]);
                    clsPatVisitInfo.strName              = DataTransactionMethod.GetStrValue(obj[49]);
                    clsPatVisitInfo.strPatientClass      = DataTransactionMethod.GetStrValue(obj[50]);
                    clsPatVisitInfo.strPatCondition      = DataTransactionMethod.GetStrValue(obj[51]);
                    clsPatVisitInfo.strDischargeDisposition = DataTransactionMethod.GetStrValue(obj[52]);
                    clsPatVisitInfo.strSex               = DataTransactionMethod.GetStrValue(obj[53]);
                    clsPatVisitInfo.dtDateOfBirth        = DataTransactionMethod.GetDateTimeValue(obj[54]);
                    clsPatVisitInfo.dBodyHeight          = DataTransactionMethod.GetDoubleValue(obj[55]);
                    clsPatVisitInfo.dBodyWeight          = DataTransactionMethod.GetDoubleValue(obj[56]);
                    clsPatVisitInfo.strInpNo             = DataTransactionMethod.GetStrValue(obj[57]);
                    clsPatVisitInfo.strMaritalStatusCode = DataTransactionMethod.GetStrValue(obj[58]);
                    // A null or DBNull age is skipped, leaving nAge at the value a new
                    // IHDPatVisitInfo starts with. The test must come first because
                    // Convert.ToInt32 throws on DBNull.Value.
                    if(obj[59] != null && obj[59]!= DBNull.Value)
                    {
                        // Convert.ToInt32 accepts whatever numeric type the provider returns and
                        // rounds a fractional value to the nearest even integer, so a stored age
                        // of 30.5 becomes 30 and 31.5 becomes 32.
                        clsPatVisitInfo.nAge = (int?) Convert.ToInt32(obj[59]);
                    }                
                    clsPatVisitInfo.strArmedServicesName = DataTransactionMethod.GetStrValue(obj[60]);
                    clsPatVisitInfo.strTopUnitName       = DataTransactionMethod.GetStrValue(obj[61]);
                    clsPatVisitInfo.strInsuranceNo       = DataTransactionMethod.GetStrValue(obj[62]);
                    clsPatVisitInfo.strDutyName          = DataTransactionMethod.GetStrValue(obj[63]);
                    clsPatVisitInfo.eServiceSystemIndicator = DataTransactionMethod.GetEnumValue<IHDEnumServiceSystemIndicator>(DataTransactionMethod.GetIntValue(obj[64]));
                    clsPatVisitInfo.strServiceSystemName = DataTransactionMethod.GetStrValue(obj[65]);
                    clsPatVisitInfo.eWorkStatus          = DataTransactionMethod.GetEnumValue<IHDEnumWorkStatus>(DataTransactionMethod.GetIntValue(obj[66]));
                    clsPatVisitInfo.strOccuPationName    = DataTransactionMethod.GetStrValue(obj[67]);
                    clsPatVisitInfo.strMailingAddress    = DataTransactionMethod.GetStrValue(obj[68]);
                    clsPatVisitInfo.strZipCode           = DataTransactionMethod.GetStrValue(obj[69]);
                    clsPatVisitInfo.strRelationShip      = DataTransactionMethod.GetStrValue(obj[70]);
                    clsPatVisitInfo.strNextOfKin         = DataTransactionMethod.GetStrValue(obj[71]);
                    clsPatVisitInfo.strNextOfKinAddress  = DataTransactionMethod.GetStrValue(obj[72]);
                    clsPatVisitInfo.strNextOfKinPhone    = DataTransactionMethod.GetStrValue(obj[73]);
                    clsPatVisitInfo.strNextOfKinZipCode  = DataTransactionMethod.GetStrValue(obj[74]);
                    clsPatVisitInfo.strMedicalPayWay     = DataTransactionMethod.GetStrValue(obj[75]);
                    clsPatVisitInfo.nHbsAgIndicator      = DataTransactionMethod.GetIntValue(obj[76]);
                    clsPatVisitInfo.nHCVAbIndicator      = DataTransactionMethod.GetIntValue(obj[77]);
                    clsPatVisitInfo.nHIVAbIndicator      = DataTransactionMethod.GetIntValue(obj[78]);
                    clsPatVisitInfo.strChiefDoctor       = DataTransactionMethod.GetStrValue(obj[79]);
                    clsPatVisitInfo.strAdvancedStudiesDoctor = DataTransactionMethod.GetStrValue(obj[80]);
                    clsPatVisitInfo.strPracticeDoctorOfGraduate = DataTransactionMethod.GetStrValue(obj[81]);
                    clsPatVisitInfo.strPracticeDoctor    = DataTransactionMethod.GetStrValue(obj[82]);
                    clsPatVisitInfo.strDoctorOfControlQuality = DataTransactionMethod.GetStrValue(obj[83]);
                    clsPatVisitInfo.strNurseOfControlQuality = DataTransactionMethod.GetStrValue(obj[84]);
                    clsPatVisitInfo.dtDateOfControlQuality   = DataTransactionMethod.GetDateTimeValue(obj[85]);
                    clsPatVisitInfo.nFirstCaseIndicator      = DataTransactionMethod.GetIntValue(obj[86]);
                    clsPatVisitInfo.nThirdLevelNursDays      = DataTransactionMethod.GetIntValue(obj[87]); 
                    clsPatVisitInfo.nTrainingInjuryIndicator = DataTransactionMethod.GetIntValue(obj[88]);
                    clsPatVisitInfo.strAdmittedBy            = DataTransactionMethod.GetStrValue(obj[89]);

                    // Column 90 carries the hospital id of the row; it is read as text first so
                    // the fallback below can tell whether the database supplied one.
                    clsPatVisitInfo.strHospitalID =DataTransactionMethod.GetStrValue(obj[90]);

                    // IsNullOrEmpty treats a missing value and an empty string alike, so either
                    // one switches the row to the configured default hospital.
                    if(string.IsNullOrEmpty(clsPatVisitInfo.strHospitalID))
                    {
                        // The fallback reads the LocalHospital key from the application's
                        // appSettings. If that key is absent, ConfigurationManager returns null
                        // and strHospitalID stays null for this row.
                        clsPatVisitInfo.strHospitalID =ConfigurationManager.AppSettings["LocalHospital"];
                    }

                    // The fallback is applied per row, so a result mixing rows with and without a
                    // hospital id yields items where only the empty ones carry the configured
                    // value.
                    clsListPatVisitInfo.Add(clsPatVisitInfo);
                }
                nRet = clsListPatVisitInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 获取患者所有的多次住院记录
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatVisitRec"></param>
        /// <returns></returns>
        public int GetPatVisitRecords(string strHql, ref IHDPatVisitRecordList clsListPatVisitRec) {
            int nRet = 0;
            clsListPatVisitRec.Clear();
            // Nine columns per row, 0 to 8, fill one IHDPatVisitRecord each. The discharge time
            // sits last at column 8, after the patient id, so the select order must follow this
            // sequence rather than the order of the model's fields.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDPatVisitRecord clsPatVisitRec    = new IHDPatVisitRecord();
                    clsPatVisitRec.dtAdmissionDateTime  = DataTransactionMethod.GetDateTimeValue(obj[0]);
                    // The visit number goes into nVisitIDNO via GetIntValue; it is not checked
                    // against any PatVisit row.
                    clsPatVisitRec.nVisitIDNO           = DataTransactionMethod.GetIntValue(obj[1]);
                    clsPatVisitRec.strDeptName          = DataTransactionMethod.GetStrValue(obj[2]);
                    clsPatVisitRec.strDiagnosisDesc     = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatVisitRec.strHospitalCode      = DataTransactionMethod.GetStrValue(obj[4]);
                    clsPatVisitRec.strHospitalName      = DataTransactionMethod.GetStrValue(obj[5]);
                    // Column 6 is stored as plain text in stringClinicOrHospitalized; unlike the
                    // enum fields elsewhere, no mapping is applied to it.
                    clsPatVisitRec.stringClinicOrHospitalized = DataTransactionMethod.GetStrValue(obj[6]);
                    clsPatVisitRec.strPatientID         = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatVisitRec.dtDischargeDateTime  = DataTransactionMethod.GetDateTimeValue(obj[8]);
                    clsListPatVisitRec.Add(clsPatVisitRec);
                }
                nRet = clsListPatVisitRec.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 更新本次住院就诊信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdatePatVisitInfo(string strHql) {
            // Unlike the readers, this goes through CreateQuery, so strHql must be HQL written
            // against mapped entities and their properties, not table SQL. ExecuteUpdate runs a
            // bulk update or delete and returns the affected row count; such statements go
            // straight to the database, so entities already loaded in this session keep their old
            // values until reloaded.
            IQuery unique = this.session.CreateQuery(strHql);
            return unique.ExecuteUpdate();
        }

        /// <summary>
        /// 更新就诊信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdatePatVisitInfo(PatVisit model)
        {
            // Update attaches the PatVisit to the session and schedules an UPDATE of its mapped
            // columns. If the session already holds a different instance with the same composite
            // key, NHibernate raises an error instead of merging the two.
            this.session.Update(model);
            // Flush sends the pending UPDATE at once, so a database error surfaces here rather
            // than at some later flush or commit; the change still belongs to whatever transaction
            // the session currently has.
            this.session.Flush();

            // The result is a constant 1 once Update and Flush return without throwing; it does
            // not report how many rows the database actually changed.
            return 1;
        }

        /// <summary>
        /// 得到患者住院信息调用接口
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsInPatBasicInfo"></param>
        /// <returns></returns>
        public int GetInPatBasicInfo(string strHql, ref IHDInPatBasicInfo clsInPatBasicInfo) {
            int nRet = 0;
            // The caller's object is filled in place rather than replaced, and nothing resets it
            // first, so every field assigned below is overwritten while fields this method never
            // touches keep their earlier values.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                // Every row overwrites the same object, so if the query returns several rows the
                // last one wins and the method still returns 1; the query should narrow the result
                // to one patient visit.
                foreach (IList obj in lst) {
                    clsInPatBasicInfo.strPatientID     = DataTransactionMethod.GetStrValue(obj[0]);
                    clsInPatBasicInfo.nVisitID         = DataTransactionMethod.GetIntValue(obj[1]);
                    clsInPatBasicInfo.strWardCode      = DataTransactionMethod.GetStrValue(obj[2]);
                    clsInPatBasicInfo.strDeptCode      = DataTransactionMethod.GetStrValue(obj[3]);
                    clsInPatBasicInfo.nBedNo           = DataTransactionMethod.GetIntValue(obj[4]);
                    clsInPatBasicInfo.dtAdmWardDateTime = DataTransactionMethod.GetDateTimeValue(obj[5]);
                    clsInPatBasicInfo.strDiagnosis     = DataTransactionMethod.GetStrValue(obj[6]);
                    // Patient condition and nursing class at columns 7 and 8 are character-coded,
                    // read with GetCharValue before being mapped to their enums.
                    clsInPatBasicInfo.ePatCondition    = DataTransactionMethod.GetEnumValue<IHDEnumPatientStatus>(DataTransactionMethod.GetCharValue(obj[7]));
                    clsInPatBasicInfo.eNursingClass    = DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(obj[8]));                 
                    clsInPatBasicInfo.strDoctorInCharge= DataTransactionMethod.GetStrValue(obj[9]);
                    clsInPatBasicInfo.dtOperatingDate  = DataTransactionMethod.GetDateTimeValue(obj[10]);
                    clsInPatBasicInfo.dPrepayments     = DataTransactionMethod.GetDoubleValue(obj[11]);
                    clsInPatBasicInfo.dTotalCosts      = DataTransactionMethod.GetDoubleValue(obj[12]);
                    clsInPatBasicInfo.dTotalCharges    = DataTransactionMethod.GetDoubleValue(obj[13]);
                    clsInPatBasicInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[14]);
                    clsInPatBasicInfo.strName          = DataTransactionMethod.GetStrValue(obj[15]);
                    clsInPatBasicInfo.strSex           = DataTransactionMethod.GetStrValue(obj[16]);
                    clsInPatBasicInfo.strInpNo         = DataTransactionMethod.GetStrValue(obj[17]);
                    clsInPatBasicInfo.strChargeType    = DataTransactionMethod.GetStrValue(obj[18]);
                    clsInPatBasicInfo.strNamePhonetic  = DataTransactionMethod.GetStrValue(obj[19]);
                    clsInPatBasicInfo.strBloodType     = DataTransactionMethod.GetStrValue(obj[20]);
                    // The Rh column at 21 follows the same text-to-flag path through
                    // ChangeBloodTypeRH as on the visit readers.
                    clsInPatBasicInfo.bBloodTypeRH     = CIHDDBAccessMethod.ChangeBloodTypeRH(DataTransactionMethod.GetStrValue(obj[21]));
                    clsInPatBasicInfo.strBirthPlace    = DataTransactionMethod.GetStrValue(obj[22]);
                    clsInPatBasicInfo.dtBirthDate      = DataTransactionMethod.GetDateTimeValue(obj[23]);
                    clsInPatBasicInfo.strNextOfKin     = DataTransactionMethod.GetStrValue(obj[24]);
                    clsInPatBasicInfo.strNextOfKinPhone= DataTransactionMethod.GetStrValue(obj[25]);
                    clsInPatBasicInfo.strOccupation    = DataTransactionMethod.GetStrValue(obj[26]);
                    clsInPatBasicInfo.strMaritalStatus = DataTransactionMethod.GetStrValue(obj[27]);
                    clsInPatBasicInfo.strServiceAgency = DataTransactionMethod.GetStrValue(obj[28]);
                    clsInPatBasicInfo.strIdentity      = DataTransactionMethod.GetStrValue(obj[29]);
                    clsInPatBasicInfo.strMailingAddress= DataTransactionMethod.GetStrValue(obj[30]);
                    clsInPatBasicInfo.strZipCode       = DataTransactionMethod.GetStrValue(obj[31]);
                    clsInPatBasicInfo.strHomePhone     = DataTransactionMethod.GetStrValue(obj[32]);                
                    clsInPatBasicInfo.strDeptName      = DataTransactionMethod.GetStrValue(obj[33]);
                    clsInPatBasicInfo.dtBillingDateTime= DataTransactionMethod.GetDateTimeValue(obj[34]);
                    clsInPatBasicInfo.dBodyHeight      = DataTransactionMethod.GetDoubleValue(obj[35]);
                    clsInPatBasicInfo.dBodyWeight      = DataTransactionMethod.GetDoubleValue(obj[36]);
                    clsInPatBasicInfo.strAlergyDrugs   = DataTransactionMethod.GetStrValue(obj[37]);
                    // Age and, further down, the ward name at column 41 are assigned only when the
                    // column holds a value. On null or DBNull they keep whatever the passed object
                    // already had, which matters when the same object is reused across calls.
                    if (obj[38] != null && obj[38] != DBNull.Value)
                    {
                        clsInPatBasicInfo.nAge = (int?) Convert.ToInt32(obj[38]);
                    }
                    clsInPatBasicInfo.strOccupationName= DataTransactionMethod.GetStrValue(obj[39]);
                    clsInPatBasicInfo.strDeptInCharge  = DataTransactionMethod.GetStrValue(obj[40]);
                    if (obj[41] != null && obj[41]!= DBNull.Value)
                    {
                        clsInPatBasicInfo.strWardCodeName = obj[41].ToString();
                    }
                    clsInPatBasicInfo.chMaritalStatusCode      = DataTransactionMethod.GetCharValue(obj[42]);
                    clsInPatBasicInfo.strBedLabel              = DataTransactionMethod.GetStrValue(obj[43]);
                    // The settled indicator is an integer-coded enum, read with GetIntValue, in
                    // contrast to the character-coded condition and nursing class earlier in the
                    // row.
                    clsInPatBasicInfo.eSettledIndicator        = DataTransactionMethod.GetEnumValue<IHDEnumSettledIndicator>(DataTransactionMethod.GetIntValue(obj[44]));

                    // Columns 45 and 46 carry the patient class code and its name.
                    // GetInPatBasicInfoList does not read them, so its query can end at column 44
                    // while this one needs 47 columns.
                    clsInPatBasicInfo.strPatientClass = DataTransactionMethod.GetStrValue(obj[45]);
                    clsInPatBasicInfo.strPatientClassName = DataTransactionMethod.GetStrValue(obj[46]);

                    // nRet becomes 1 on the first row and stays 1, so the return value is a found
                    // flag, not a row count.
                    nRet = 1;
                }
            }

            return nRet;
        }

        /// <summary>
        /// 得到患者住院信息调用接口
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListInPatBasicInfo"></param>
        /// <returns></returns>
        public int GetInPatBasicInfoList(string strHql, ref IHDInPatBasicInfoList clsListInPatBasicInfo) {
            int nRet = 0;
            clsListInPatBasicInfo.Clear();
            // Same column layout as GetInPatBasicInfo for indexes 0 to 44, run as native SQL;
            // every row becomes its own list item instead of overwriting a single object.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    // A fresh object per row means the null-guarded age and ward name fall back to
                    // the new object's defaults instead of carrying values over from the previous
                    // row.
                    IHDInPatBasicInfo clsInPatBasicInfo     = new IHDInPatBasicInfo();
                    clsInPatBasicInfo.strPatientID          = DataTransactionMethod.GetStrValue(obj[0]);
                    clsInPatBasicInfo.nVisitID              = DataTransactionMethod.GetIntValue(obj[1]);
                    clsInPatBasicInfo.strWardCode           = DataTransactionMethod.GetStrValue(obj[2]);
                    clsInPatBasicInfo.strDeptCode           = DataTransactionMethod.GetStrValue(obj[3]);
                    clsInPatBasicInfo.nBedNo                = DataTransactionMethod.GetIntValue(obj[4]);
                    clsInPatBasicInfo.dtAdmWardDateTime     = DataTransactionMethod.GetDateTimeValue(obj[5]);
                    clsInPatBasicInfo.strDiagnosis          = DataTransactionMethod.GetStrValue(obj[6]);
                    clsInPatBasicInfo.ePatCondition         = DataTransactionMethod.GetEnumValue<IHDEnumPatientStatus>(DataTransactionMethod.GetCharValue(obj[7]));
                    clsInPatBasicInfo.eNursingClass         = DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(obj[8]));                 
                    clsInPatBasicInfo.strDoctorInCharge     = DataTransactionMethod.GetStrValue(obj[9]);
                    clsInPatBasicInfo.dtOperatingDate       = DataTransactionMethod.GetDateTimeValue(obj[10]);
                    clsInPatBasicInfo.dPrepayments          = DataTransactionMethod.GetDoubleValue(obj[11]);
                    clsInPatBasicInfo.dTotalCosts           = DataTransactionMethod.GetDoubleValue(obj[12]);
                    clsInPatBasicInfo.dTotalCharges         = DataTransactionMethod.GetDoubleValue(obj[13]);
                    clsInPatBasicInfo.dtAdmissionDateTime   = DataTransactionMethod.GetDateTimeValue(obj[14]);
                    clsInPatBasicInfo.strName               = DataTransactionMethod.GetStrValue(obj[15]);
                    clsInPatBasicInfo.strSex                = DataTransactionMethod.GetStrValue(obj[16]);
                    clsInPatBasicInfo.strInpNo              = DataTransactionMethod.GetStrValue(obj[17]);
                    clsInPatBasicInfo.strChargeType         = DataTransactionMethod.GetStrValue(obj[18]);
                    clsInPatBasicInfo.strNamePhonetic       = DataTransactionMethod.GetStrValue(obj[19]);
                    clsInPatBasicInfo.strBloodType          = DataTransactionMethod.GetStrValue(obj[20]);
                    clsInPatBasicInfo.bBloodTypeRH          = CIHDDBAccessMethod.ChangeBloodTypeRH(DataTransactionMethod.GetStrValue(obj[21]));
                    clsInPatBasicInfo.strBirthPlace         = DataTransactionMethod.GetStrValue(obj[22]);
                    clsInPatBasicInfo.dtBirthDate           = DataTransactionMethod.GetDateTimeValue(obj[23]);
                    clsInPatBasicInfo.strNextOfKin          = DataTransactionMethod.GetStrValue(obj[24]);
                    clsInPatBasicInfo.strNextOfKinPhone     = DataTransactionMethod.GetStrValue(obj[25]);
                    clsInPatBasicInfo.strOccupation         = DataTransactionMethod.GetStrValue(obj[26]);
                    clsInPatBasicInfo.strMaritalStatus      = DataTransactionMethod.GetStrValue(obj[27]);
                    clsInPatBasicInfo.strServiceAgency      = DataTransactionMethod.GetStrValue(obj[28]);
                    clsInPatBasicInfo.strIdentity           = DataTransactionMethod.GetStrValue(obj[29]);
                    clsInPatBasicInfo.strMailingAddress     = DataTransactionMethod.GetStrValue(obj[30]);
                    clsInPatBasicInfo.strZipCode            = DataTransactionMethod.GetStrValue(obj[31]);
                    clsInPatBasicInfo.strHomePhone          = DataTransactionMethod.GetStrValue(obj[32]);                
                    clsInPatBasicInfo.strDeptName           = DataTransactionMethod.GetStrValue(obj[33]);
                    clsInPatBasicInfo.dtBillingDateTime     = DataTransactionMethod.GetDateTimeValue(obj[34]);
                    clsInPatBasicInfo.dBodyHeight           = DataTransactionMethod.GetDoubleValue(obj[35]);
                    clsInPatBasicInfo.dBodyWeight           = DataTransactionMethod.GetDoubleValue(obj[36]);
                    clsInPatBasicInfo.strAlergyDrugs        = DataTransactionMethod.GetStrValue(obj[37]);
                    if (obj[38] != null && obj[38] != DBNull.Value)
                    {
                        clsInPatBasicInfo.nAge              = (int?) Convert.ToInt32(obj[38]);
                    }
                    clsInPatBasicInfo.strOccupationName     = DataTransactionMethod.GetStrValue(obj[39]);
                    clsInPatBasicInfo.strDeptInCharge       = DataTransactionMethod.GetStrValue(obj[40]);
                    if (obj[41] != null && obj[41]!= DBNull.Value)
                    {
                        clsInPatBasicInfo.strWardCodeName   = obj[41].ToString();
                    }
                    clsInPatBasicInfo.chMaritalStatusCode      = DataTransactionMethod.GetCharValue(obj[42]);
                    clsInPatBasicInfo.strBedLabel              = DataTransactionMethod.GetStrValue(obj[43]);
                    clsInPatBasicInfo.eSettledIndicator        = DataTransactionMethod.GetEnumValue<IHDEnumSettledIndicator>(DataTransactionMethod.GetIntValue(obj[44]));
                    clsListInPatBasicInfo.Add(clsInPatBasicInfo);
                }
                // The count returned is the number of rows read, one item per row.
                nRet = clsListInPatBasicInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 通过病案号得到病人的ID
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strPatID"></param>
        /// <returns></returns>
        public int GetPatIDByInpNo(string strHql, ref string strPatID) {
            int nRet = 0;
            // CreateQuery makes this an HQL query. UniqueResult returns null when nothing matches
            // and throws when more than one row comes back, so the HQL should select the single
            // patient id column for one inpatient number.
            object obj = session.CreateQuery(strHql).UniqueResult();
            // TakeUniqueResultTransfer turns the raw result into a string, and a null from it is
            // treated as not found.
            string strValue = DataTransactionMethod.TakeUniqueResultTransfer<string>(obj);
            // When nothing is found strPatID is left untouched, so the caller should rely on the
            // return value rather than on the string's contents.
            if (strValue == null) { nRet = 0; return nRet; }
            else {
                strPatID    = Convert.ToString(strValue);
                nRet        = 1;
            }

            return nRet;
        }

        /// <summary>
        /// 调用数据库函数，取得患者的总数
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public int GetPatBasicInfoCount(string strHql, ref int nCount) {
            int nRet = 0;
            // The HQL must produce one aggregate value, such as a count, so UniqueResult returns a
            // single object.
            object obj = session.CreateQuery(strHql).UniqueResult();
            // An HQL count yields a long, which TakeUniqueResultTransfer unpacks before the cast
            // narrows it to int.
            int count = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            // Zero, and any negative value, maps to nCount 0 and a return of 0, so a return of 1
            // always means at least one match; for 25 matches nCount becomes 25 and the method
            // returns 1.
            if (count <= 0) {
                nCount  = 0;
                nRet    = 0;
            }
            else {
                nCount  = Convert.ToInt32(count);
                nRet    = 1;
            }

            return nRet;
        }

        /// <summary>
        /// 获取当前在院患者信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatInHosSyntheticInfo"></param>
        /// <returns></returns>
        public int SearchPatInHospitalInfo(string strHql, ref IHDPatInHospitalSyntheticInfoList clsListPatInHosSyntheticInfo) {
            int nRet = 0;
            clsListPatInHosSyntheticInfo.Clear();
            // Expects 28 columns, starting with prepayments at 0 and ending with the visit id at
            // 27. The patient id sits at column 23 here, not at column 0 as in most other readers,
            // so queries cannot be shared between them without reordering.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDPatInHospitalSyntheticInfo clsPatInHosSyntheticInfo  = new IHDPatInHospitalSyntheticInfo();
                    clsPatInHosSyntheticInfo.dPrepayments                   = DataTransactionMethod.GetDoubleValue(obj[0]);
                    clsPatInHosSyntheticInfo.dtAdmissionDateTime            = DataTransactionMethod.GetDateTimeValue(obj[1]);
                    clsPatInHosSyntheticInfo.dtAdmWardDateTime              = DataTransactionMethod.GetDateTimeValue(obj[2]);
                    clsPatInHosSyntheticInfo.dtDateOfBirth                  = DataTransactionMethod.GetDateTimeValue(obj[3]);
                    clsPatInHosSyntheticInfo.dTotalCharges                  = DataTransactionMethod.GetDoubleValue(obj[4]);
                    clsPatInHosSyntheticInfo.dTotalCosts                    = DataTransactionMethod.GetDoubleValue(obj[5]);
                    // Nursing class and patient condition are read twice: as character-coded enums
                    // at columns 6 and 7, and as display text at columns 21 and 22.
                    clsPatInHosSyntheticInfo.eNursingClass                  = DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(obj[6]));
                    clsPatInHosSyntheticInfo.ePatCondition                  = DataTransactionMethod.GetEnumValue<IHDEnumPatientStatus>(DataTransactionMethod.GetCharValue(obj[7]));
                    // Bed class, its name and the bed label occupy columns 8 to 10; the
                    // SearchPatInHosInfo variant omits them, which shifts its later columns.
                    clsPatInHosSyntheticInfo.strBedClass                    = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatInHosSyntheticInfo.strBedClassName                = DataTransactionMethod.GetStrValue(obj[9]);
                    clsPatInHosSyntheticInfo.strBedLabel                    = DataTransactionMethod.GetStrValue(obj[10]);
                    clsPatInHosSyntheticInfo.strChargeType                  = DataTransactionMethod.GetStrValue(obj[11]);
                    clsPatInHosSyntheticInfo.strDeptCode                    = DataTransactionMethod.GetStrValue(obj[12]);
                    clsPatInHosSyntheticInfo.strDeptName                    = DataTransactionMethod.GetStrValue(obj[13]);
                    clsPatInHosSyntheticInfo.strDoctorInCharge              = DataTransactionMethod.GetStrValue(obj[14]);
                    clsPatInHosSyntheticInfo.strHomePhone                   = DataTransactionMethod.GetStrValue(obj[15]);
                    clsPatInHosSyntheticInfo.strIdentity                    = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatInHosSyntheticInfo.strInpNo                       = DataTransactionMethod.GetStrValue(obj[17]);
                    clsPatInHosSyntheticInfo.strMailingAddress              = DataTransactionMethod.GetStrValue(obj[18]);
                    clsPatInHosSyntheticInfo.strName                        = DataTransactionMethod.GetStrValue(obj[19]);
                    clsPatInHosSyntheticInfo.strNextOfKin                   = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatInHosSyntheticInfo.strNursingClass                = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatInHosSyntheticInfo.strPatCondition                = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatInHosSyntheticInfo.strPatientID                   = DataTransactionMethod.GetStrValue(obj[23]);
                    clsPatInHosSyntheticInfo.strSex                         = DataTransactionMethod.GetStrValue(obj[24]);
                    clsPatInHosSyntheticInfo.strUnitInContract              = DataTransactionMethod.GetStrValue(obj[25]);
                    clsPatInHosSyntheticInfo.strDiagnosis                   = DataTransactionMethod.GetStrValue(obj[26]);
                    clsPatInHosSyntheticInfo.nVisitId                       = DataTransactionMethod.GetIntValue(obj[27]);

                    clsListPatInHosSyntheticInfo.Add(clsPatInHosSyntheticInfo);
                }
                nRet = clsListPatInHosSyntheticInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// Variant of SearchPatInHospitalInfo for a 26-column select: bed class, bed class name and
        /// bed label are absent, so every later field moves up by three positions, and the bed
        /// number is added at column 25. A query written for the other method would fill the wrong
        /// fields here.
        /// </summary>
        public int SearchPatInHosInfo(string strHql, ref IHDPatInHospitalSyntheticInfoList clsListPatInHosSyntheticInfo)
        {
            int nRet = 0;
            clsListPatInHosSyntheticInfo.Clear();
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null)
            {
                foreach (IList obj in lst)
                {
                    IHDPatInHospitalSyntheticInfo clsPatInHosSyntheticInfo = new IHDPatInHospitalSyntheticInfo();
                    clsPatInHosSyntheticInfo.dPrepayments = DataTransactionMethod.GetDoubleValue(obj[0]);
                    clsPatInHosSyntheticInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[1]);
                    clsPatInHosSyntheticInfo.dtAdmWardDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                    clsPatInHosSyntheticInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[3]);
                    clsPatInHosSyntheticInfo.dTotalCharges = DataTransactionMethod.GetDoubleValue(obj[4]);
                    clsPatInHosSyntheticInfo.dTotalCosts = DataTransactionMethod.GetDoubleValue(obj[5]);
                    clsPatInHosSyntheticInfo.eNursingClass = DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(obj[6]));
                    clsPatInHosSyntheticInfo.ePatCondition = DataTransactionMethod.GetEnumValue<IHDEnumPatientStatus>(DataTransactionMethod.GetCharValue(obj[7]));
                    clsPatInHosSyntheticInfo.strChargeType = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatInHosSyntheticInfo.strDeptCode = DataTransactionMethod.GetStrValue(obj[9]);
                    clsPatInHosSyntheticInfo.strDeptName = DataTransactionMethod.GetStrValue(obj[10]);
                    clsPatInHosSyntheticInfo.strDoctorInCharge = DataTransactionMethod.GetStrValue(obj[11]);
                    clsPatInHosSyntheticInfo.strHomePhone = DataTransactionMethod.GetStrValue(obj[12]);
                    clsPatInHosSyntheticInfo.strIdentity = DataTransactionMethod.GetStrValue(obj[13]);
                    clsPatInHosSyntheticInfo.strInpNo = DataTransactionMethod.GetStrValue(obj[14]);
                    clsPatInHosSyntheticInfo.strMailingAddress = DataTransactionMethod.GetStrValue(obj[15]);
                    clsPatInHosSyntheticInfo.strName = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatInHosSyntheticInfo.strNextOfKin = DataTransactionMethod.GetStrValue(obj[17]);
                    clsPatInHosSyntheticInfo.strNursingClass = DataTransactionMethod.GetStrValue(obj[18]);
                    clsPatInHosSyntheticInfo.strPatCondition = DataTransactionMethod.GetStrValue(obj[19]);
                    clsPatInHosSyntheticInfo.strPatientID = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatInHosSyntheticInfo.strSex = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatInHosSyntheticInfo.strUnitInContract = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatInHosSyntheticInfo.strDiagnosis = DataTransactionMethod.GetStrValue(obj[23]);
                    clsPatInHosSyntheticInfo.nVisitId = DataTransactionMethod.GetIntValue(obj[24]);
                    // nBedNo is filled only by this variant; the 28-column reader never assigns
                    // it, so its items keep the model's default bed number.
                    clsPatInHosSyntheticInfo.nBedNo = DataTransactionMethod.GetIntValue(obj[25]);

                    clsListPatInHosSyntheticInfo.Add(clsPatInHosSyntheticInfo);
                }
                nRet = clsListPatInHosSyntheticInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 检索出所有你要费用轨迹跟踪的患者信息,有需要可去了解的地方..
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatInfoForCalculate"></param>
        /// <returns></returns>
        public int GetPatInHospitalInfoByDeptCode(string strHql, ref IHDPatInfoForCalculateList clsListPatInfoForCalculate) {
            int nRet = 0;
            clsListPatInfoForCalculate.Clear();
            // Among the list readers only this one uses CreateQuery, so strHql is HQL. With a
            // multi-value select NHibernate returns each row as an object array, which the IList
            // cast accepts; a single-value select would fail that cast.
            IList lst = session.CreateQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDPatInfoForCalculate clsPatInfoForCalculate = new IHDPatInfoForCalculate();
                    // Ten positions are read, 0 to 9, with identity data first, costs at 8 and the
                    // inpatient number last at 9.
                    clsPatInfoForCalculate.strPatientId = DataTransactionMethod.GetStrValue(obj[0]);
                    clsPatInfoForCalculate.nVisitId = DataTransactionMethod.GetIntValue(obj[1]);
                    clsPatInfoForCalculate.nBedNo = DataTransactionMethod.GetIntValue(obj[2]);
                    clsPatInfoForCalculate.strDiagnosis = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatInfoForCalculate.strName = DataTransactionMethod.GetStrValue(obj[4]);
                    clsPatInfoForCalculate.strSex = DataTransactionMethod.GetStrValue(obj[5]);
                    clsPatInfoForCalculate.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[6]);
                    clsPatInfoForCalculate.strChargeType = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatInfoForCalculate.dTotalCosts = DataTransactionMethod.GetDoubleValue(obj[8]);
                    clsPatInfoForCalculate.strInpNo = DataTransactionMethod.GetStrValue(obj[9]);


                    // Each row adds one item; the count returned is the number of rows in the HQL
                    // result.
                    clsListPatInfoForCalculate.Add(clsPatInfoForCalculate);
                }
                nRet = clsListPatInfoForCalculate.Count;
            }

            return nRet;

        }
        /// <summary>
        /// 检索出科室内的医保病人信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListInPatInsuranceInfo"></param>
        /// <returns></returns>
        public int GetInPatInsuranceInfoByDept(string strHql, ref IHDInPatInsuranceInfoList clsListInPatInsuranceInfo) {
            int nRet = 0;
            clsListInPatInsuranceInfo.Clear();

            // Ten columns per row: patient id, visit, name and department name at 0 to 3, then six
            // money fields from 4 to 9 converted with GetDoubleValue.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDInPatInsuranceInfo clsInPatInsuranceInfo = new IHDInPatInsuranceInfo();
                    clsInPatInsuranceInfo.strPatientID = DataTransactionMethod.GetStrValue(obj[0]);
                    clsInPatInsuranceInfo.nVisitID = DataTransactionMethod.GetIntValue(obj[1]);
                    clsInPatInsuranceInfo.strName = DataTransactionMethod.GetStrValue(obj[2]);
                    clsInPatInsuranceInfo.strDeptName = DataTransactionMethod.GetStrValue(obj[3]);

                    clsInPatInsuranceInfo.dPrepayments = DataTransactionMethod.GetDoubleValue(obj[4]);
                    clsInPatInsuranceInfo.dPayFromAccount = DataTransactionMethod.GetDoubleValue(obj[5]);
                    clsInPatInsuranceInfo.dPayFromFund = DataTransactionMethod.GetDoubleValue(obj[6]);
                    clsInPatInsuranceInfo.dPayFromInsured = DataTransactionMethod.GetDoubleValue(obj[7]);
                    // dPayWay is converted with GetDoubleValue like the amounts around it, not
                    // kept as text.
                    clsInPatInsuranceInfo.dPayWay = DataTransactionMethod.GetDoubleValue(obj[8]);
                    clsInPatInsuranceInfo.dTotalCharges = DataTransactionMethod.GetDoubleValue(obj[9]);

                    clsListInPatInsuranceInfo.Add(clsInPatInsuranceInfo);
                }
                nRet = clsListInPatInsuranceInfo.Count;
            }
            return nRet;
        }

        /// <summary>
        /// 搜索出院离院病人手术信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        public int SearchPatOutHospitalOperation(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strHql, ref IHDOutPatInfoList clsListOutPatInfo) {
            // Pages by visit rather than by row: rows sharing patient id and visit number form one
            // group, groups are numbered in arrival order from 0, and only groups whose number
            // falls inside the requested page become IHDOutPatInfo items, each carrying all of its
            // operations.
            int nRet = 0;
            clsListOutPatInfo.Clear();
            
            // strPatientID and nVisitID hold the key of the previous group. Starting at null and 0
            // makes the first row open a new group unless its own key is exactly that pair.
            string strPatientID     = null;
            int? nVisitID           = 0;
            // nIndex counts every group seen and is tested against the page window; nIndex1 counts
            // only the groups added to the output list, so it is the position of the item that
            // further operation rows attach to.
            int nIndex              = -1;
            int nIndex1             = -1;
           
            // The whole result is fetched, not one page, and the SQL must be ordered so all rows
            // of a visit are adjacent. A visit whose rows are split by another visit's rows would
            // be counted and listed as separate groups.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    string strPatientNow = DataTransactionMethod.GetStrValue(obj[0]);
                    int? nVisitNow = DataTransactionMethod.GetIntValue(obj[1]);
                    // A row whose key equals the previous group's is another operation of that
                    // visit; it is kept only when that group's number lies inside the page, in
                    // which case nIndex1 already points to its item.
                    if (strPatientID == strPatientNow && nVisitID == nVisitNow) {
                        if ((nIndex >= (nPageIndex - 1) * nPageSize) && nIndex <= (nPageIndex * nPageSize - 1)) {
                            IHDPatOperationInfo clsPatOperationInfo = new IHDPatOperationInfo();
                            clsPatOperationInfo.dtOperationDate     = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatOperationInfo.nOperationNo        = DataTransactionMethod.GetIntValue(obj[3]);
                            clsPatOperationInfo.nVisitID            = nVisitNow;
                            clsPatOperationInfo.strAnaesthesiaMethod= DataTransactionMethod.GetStrValue(obj[4]);
                            clsPatOperationInfo.strHeal             = DataTransactionMethod.GetStrValue(obj[5]);
                            clsPatOperationInfo.strOperationCode    = DataTransactionMethod.GetStrValue(obj[6]);
                            clsPatOperationInfo.strOperationDesc    = DataTransactionMethod.GetStrValue(obj[7]);
                            clsPatOperationInfo.strOperator         = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatOperationInfo.strPatientID        = strPatientNow;
                            clsPatOperationInfo.strWoundGrade       = DataTransactionMethod.GetStrValue(obj[9]);
                            
                            // This relies on the group's first row having been added just before;
                            // that holds because nIndex has not changed since the group began, so
                            // this window test gives the same answer as it did then.
                            clsListOutPatInfo[nIndex1].clsListPatOperationInfo.Add(clsPatOperationInfo);
                        }
                    }else{
                        nIndex++;
                        // The window runs from (nPageIndex - 1) * nPageSize to nPageIndex *
                        // nPageSize - 1. For example, page 2 with size 10 accepts groups with
                        // nIndex 10 through 19.
                        if (nIndex >= (nPageIndex - 1) * nPageSize && nIndex <= nPageIndex * nPageSize - 1) {
                            
                            IHDPatOperationInfo clsPatOperationInfo = new IHDPatOperationInfo();
                            IHDOutPatInfo clsOutPatInfo             = new IHDOutPatInfo();

                            // Columns 2 to 9 describe the operation and are read in the same order
                            // as in the continuation branch above, so both paths fill
                            // IHDPatOperationInfo identically.
                            clsPatOperationInfo.dtOperationDate     = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatOperationInfo.nOperationNo        = DataTransactionMethod.GetIntValue(obj[3]);
                            clsPatOperationInfo.nVisitID            = nVisitNow;
                            clsPatOperationInfo.strAnaesthesiaMethod= DataTransactionMethod.GetStrValue(obj[4]);
                            clsPatOperationInfo.strHeal             = DataTransactionMethod.GetStrValue(obj[5]);
                            clsPatOperationInfo.strOperationCode    = DataTransactionMethod.GetStrValue(obj[6]);
                            clsPatOperationInfo.strOperationDesc    = DataTransactionMethod.GetStrValue(obj[7]);
                            clsPatOperationInfo.strOperator         = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatOperationInfo.strPatientID        = strPatientNow;
                            clsPatOperationInfo.strWoundGrade       = DataTransactionMethod.GetStrValue(obj[9]);

                            // Columns 10 to 21 describe the discharged visit itself and are read
                            // only from the group's first row; later rows of the same visit are
                            // assumed to repeat them.
                            clsOutPatInfo.dtAdmissionDateTime       = DataTransactionMethod.GetDateTimeValue(obj[10]);
                            clsOutPatInfo.dtDateOfBirth             = DataTransactionMethod.GetDateTimeValue(obj[11]);
                            clsOutPatInfo.dtDischargeDateTime       = DataTransactionMethod.GetDateTimeValue(obj[12]);
                            // Discharge disposition is character-coded, mapped to
                            // IHDEnumDischargeDisposition, with its text separately at column 16.
                            clsOutPatInfo.eDischargeDisposition     = DataTransactionMethod.GetEnumValue<IHDEnumDischargeDisposition>(DataTransactionMethod.GetCharValue(obj[13]));
                            clsOutPatInfo.nVisitId                  = DataTransactionMethod.GetIntValue(obj[1]);
                            clsOutPatInfo.strDeptDischargeFrom      = DataTransactionMethod.GetStrValue(obj[14]);
                            clsOutPatInfo.strDeptDischargeFromName  = DataTransactionMethod.GetStrValue(obj[15]);
                            clsOutPatInfo.strDischargeDisposition   = DataTransactionMethod.GetStrValue(obj[16]);
                            clsOutPatInfo.strDoctorInCharge         = DataTransactionMethod.GetStrValue(obj[17]);
                            clsOutPatInfo.strIdentity               = DataTransactionMethod.GetStrValue(obj[18]);
                            clsOutPatInfo.strInpNo                  = DataTransactionMethod.GetStrValue(obj[19]);
                            clsOutPatInfo.strName                   = DataTransactionMethod.GetStrValue(obj[20]);
                            clsOutPatInfo.strPatientId              = DataTransactionMethod.GetStrValue(obj[0]);
                            clsOutPatInfo.strSex                    = DataTransactionMethod.GetStrValue(obj[21]);
                            
                            clsOutPatInfo.clsListPatOperationInfo.Add(clsPatOperationInfo);
                            clsListOutPatInfo.Add(clsOutPatInfo);

                            //有数据才增加
                            nIndex1 ++;
                        }
                        // The previous key is updated only when a group begins; continuation rows
                        // carry the same key, so leaving it untouched there changes nothing.
                        strPatientID = strPatientNow;
                        nVisitID = nVisitNow;
                        
                        // The stop test runs only when a new group starts. For page 1 of size 10
                        // the window is 0 to 9, but the loop ends at the first group numbered 11,
                        // so groups 10 and 11 are read and skipped before it stops.
                        if (nIndex > nPageSize * nPageIndex) { break; }
                    }
                }
                // The page count comes from the caller's nRecordCount, not from the rows read,
                // rounded up: 25 records at size 10 gives (25 + 9) / 10 = 3. nPageSize must be
                // non-zero or this integer division throws.
                nPageCount = (nRecordCount + nPageSize - 1) / nPageSize;
                // Returns the number of visits placed on this page, at most nPageSize, regardless
                // of how many operation rows they hold.
                nRet = clsListOutPatInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 搜索出院离院病人诊断信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        public int SearchPatDiagnosis(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strHql, ref IHDOutPatInfoList clsListOutPatInfo) {
            // Same visit-group paging as the operation search, but each group collects
            // IHDPatDiagnosis rows and the query also supplies the admission department at column
            // 22.
            int nRet = 0;
            clsListOutPatInfo.Clear();

            string strPatientID = null;
            int? nVisitID = 0;
            int nIndex = -1;
            int nIndex1 = -1;

            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    string strPatientNow = DataTransactionMethod.GetStrValue(obj[0]);
                    int? nVisitNow = DataTransactionMethod.GetIntValue(obj[1]);
                    // A continuation row of the current visit is added to the last output item
                    // only when that visit's group number is inside the page window.
                    if (strPatientID == strPatientNow && nVisitID == nVisitNow) {
                        if ((nIndex >= (nPageIndex - 1) * nPageSize) && nIndex <= (nPageIndex * nPageSize - 1)) {
                            
                            IHDPatDiagnosis clsPatDiagnosis     = new IHDPatDiagnosis();

                            // Column 2 is the admission time; it is copied onto each diagnosis
                            // and, for a group's first row, onto the IHDOutPatInfo item as well.
                            clsPatDiagnosis.dtAdmissionDateTime     = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatDiagnosis.dtDiagDate              = DataTransactionMethod.GetDateTimeValue(obj[3]);
                            // Diagnosis type is character-coded, mapped to IHDEnumDiagnosisType,
                            // while its text comes from column 9.
                            clsPatDiagnosis.eDiagnosisType          = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(obj[4]));
                            clsPatDiagnosis.nDiagDays               = DataTransactionMethod.GetIntValue(obj[5]);
                            clsPatDiagnosis.nDiagNo                 = DataTransactionMethod.GetIntValue(obj[6]);
                            clsPatDiagnosis.nOperTreatIndicator     = DataTransactionMethod.GetIntValue(obj[7]);
                            clsPatDiagnosis.nVisitID                = nVisitNow;
                            clsPatDiagnosis.strDiagDesc             = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatDiagnosis.strDiagnosisType        = DataTransactionMethod.GetStrValue(obj[9]);
                            clsPatDiagnosis.strDiagResult           = DataTransactionMethod.GetStrValue(obj[10]);
                            clsPatDiagnosis.strPatientID            = strPatientNow;

                            clsListOutPatInfo[nIndex1].clsListPatDiagnosis.Add(clsPatDiagnosis);
                        }
                    } else {
                        nIndex++;
                        // For page 3 of size 5 the kept groups are 10 to 14, since (3 - 1) * 5 =
                        // 10 and 3 * 5 - 1 = 14.
                        if (nIndex >= (nPageIndex - 1) * nPageSize && nIndex <= nPageIndex * nPageSize - 1) {

                            IHDPatDiagnosis clsPatDiagnosis = new IHDPatDiagnosis();
                            IHDOutPatInfo clsOutPatInfo = new IHDOutPatInfo();

                            clsPatDiagnosis.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatDiagnosis.dtDiagDate          = DataTransactionMethod.GetDateTimeValue(obj[3]);
                            clsPatDiagnosis.eDiagnosisType      = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(obj[4]));
                            clsPatDiagnosis.nDiagDays           = DataTransactionMethod.GetIntValue(obj[5]);
                            clsPatDiagnosis.nDiagNo             = DataTransactionMethod.GetIntValue(obj[6]);
                            clsPatDiagnosis.nOperTreatIndicator = DataTransactionMethod.GetIntValue(obj[7]);
                            clsPatDiagnosis.nVisitID            = nVisitNow;
                            clsPatDiagnosis.strDiagDesc         = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatDiagnosis.strDiagnosisType    = DataTransactionMethod.GetStrValue(obj[9]);
                            clsPatDiagnosis.strDiagResult       = DataTransactionMethod.GetStrValue(obj[10]);
                            clsPatDiagnosis.strPatientID        = strPatientNow;

                            clsOutPatInfo.dtAdmissionDateTime       = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsOutPatInfo.dtDateOfBirth             = DataTransactionMethod.GetDateTimeValue(obj[11]);
                            clsOutPatInfo.dtDischargeDateTime       = DataTransactionMethod.GetDateTimeValue(obj[12]);
                            clsOutPatInfo.eDischargeDisposition     = DataTransactionMethod.GetEnumValue<IHDEnumDischargeDisposition>(DataTransactionMethod.GetCharValue(obj[13]));
                            clsOutPatInfo.nVisitId                  = DataTransactionMethod.GetIntValue(obj[1]);
                            clsOutPatInfo.strDeptDischargeFrom      = DataTransactionMethod.GetStrValue(obj[14]);
                            clsOutPatInfo.strDeptDischargeFromName  = DataTransactionMethod.GetStrValue(obj[15]);
                            clsOutPatInfo.strDischargeDisposition   = DataTransactionMethod.GetStrValue(obj[16]);
                            clsOutPatInfo.strDoctorInCharge         = DataTransactionMethod.GetStrValue(obj[17]);
                            clsOutPatInfo.strIdentity               = DataTransactionMethod.GetStrValue(obj[18]);
                            clsOutPatInfo.strInpNo                  = DataTransactionMethod.GetStrValue(obj[19]);
                            clsOutPatInfo.strName                   = DataTransactionMethod.GetStrValue(obj[20]);
                            clsOutPatInfo.strPatientId              = DataTransactionMethod.GetStrValue(obj[0]);
                            clsOutPatInfo.strSex                    = DataTransactionMethod.GetStrValue(obj[21]);
                            // strAdmissionDept at column 22 is read only by the diagnosis
                            // searches; the operation searches end at column 21.
                            clsOutPatInfo.strAdmissionDept                    = DataTransactionMethod.GetStrValue(obj[22]);

                            clsOutPatInfo.clsListPatDiagnosis.Add(clsPatDiagnosis);
                            clsListOutPatInfo.Add(clsOutPatInfo);
                            // nIndex1 advances only when an item is actually added, keeping it
                            // equal to the last item's position in clsListOutPatInfo.
                            nIndex1++;
                        }
                        strPatientID = strPatientNow;
                        nVisitID = nVisitNow;
                    }
                    // Here the stop test runs after every row, not only when a group starts; for
                    // page 3 of size 5 the loop ends as soon as nIndex exceeds 15, that is on the
                    // first row of group 16.
                    if (nIndex > nPageSize * nPageIndex) { break; }
                }
                // Rounds the caller's record count up to whole pages: 10 records at size 5 gives
                // (10 + 4) / 5 = 2, and 11 records give 3.
                nPageCount = (nRecordCount + nPageSize - 1) / nPageSize;
                nRet = clsListOutPatInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 得到在院出院病人的总数
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public int GetPatOutHospitalCount(string strHql, ref int nCount) {
            int nRet    = 0;
            // Same pattern as GetPatBasicInfoCount: the HQL must return one count value; any count
            // above zero is copied to nCount and reported as 1.
            object obj  = session.CreateQuery(strHql).UniqueResult();
            int count   = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            if (count <= 0) {
                nCount  = 0;
                nRet    = 0;
            }
            else {
                nCount  = Convert.ToInt32(count);
                nRet    = 1;
            }

            return nRet;
        }

        /// <summary>
        /// 得到患者最近的一次就诊信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsPatVisitInfo"></param>
        /// <returns></returns>
        public int GetPatVisitLastInfo(string strHql, ref IHDPatVisitInfo clsPatVisitInfo) {
            int nRet = 0;
            // Fills the caller's object in place; when several visits come back each one
            // overwrites the previous, so the query must put the wanted visit last or return only
            // that one.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    clsPatVisitInfo.strPatientID        = DataTransactionMethod.GetStrValue(obj[0]);
                    clsPatVisitInfo.nVisitID            = DataTransactionMethod.GetIntValue(obj[1]);
                    clsPatVisitInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                    clsPatVisitInfo.strDeptAdmissionTo  = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatVisitInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(obj[4]);
                    clsPatVisitInfo.strDeptDischargeFrom = DataTransactionMethod.GetStrValue(obj[5]);   
                    clsPatVisitInfo.chDischargeDisposition = DataTransactionMethod.GetCharValue(obj[6]);
                    clsPatVisitInfo.strDoctorInCharge   = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatVisitInfo.strChargeType       = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatVisitInfo.dtCatalogDate       = DataTransactionMethod.GetDateTimeValue(obj[9]);
                    clsPatVisitInfo.eFollowIndicator    = DataTransactionMethod.GetEnumValue<IHDEnumPatVisitFollowIndicator>(DataTransactionMethod.GetIntValue(obj[10]));
                    clsPatVisitInfo.nAutopsyIndicator   = DataTransactionMethod.GetIntValue(obj[11]);
                    clsPatVisitInfo.nEmerTreatTimes     = DataTransactionMethod.GetIntValue(obj[12]);
                    clsPatVisitInfo.nEscEmerTimes       = DataTransactionMethod.GetIntValue(obj[13]);
                    clsPatVisitInfo.nSpecLevelNursDays  = DataTransactionMethod.GetIntValue(obj[14]);
                    clsPatVisitInfo.nFirstLevelNursDays = DataTransactionMethod.GetIntValue(obj[15]);
                    clsPatVisitInfo.strBloodType        = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatVisitInfo.nBloodTranTimes     = DataTransactionMethod.GetIntValue(obj[17]);
                    clsPatVisitInfo.nBloodTranVol       = DataTransactionMethod.GetIntValue(obj[18]);
                    clsPatVisitInfo.nBloodtranReactTimes = DataTransactionMethod.GetIntValue(obj[19]);
                    clsPatVisitInfo.strAlergyDrugs      = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatVisitInfo.strMrValue          = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatVisitInfo.strMrQuality        = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatVisitInfo.nFollowinterval     = DataTransactionMethod.GetIntValue(obj[23]);
                    clsPatVisitInfo.strFollowintervalUnits = DataTransactionMethod.GetStrValue(obj[24]);
                    clsPatVisitInfo.strDirector         = DataTransactionMethod.GetStrValue(obj[25]);
                    clsPatVisitInfo.strAttendingDoctor  = DataTransactionMethod.GetStrValue(obj[26]);
                    clsPatVisitInfo.strCataloger        = DataTransactionMethod.GetStrValue(obj[27]);
                    clsPatVisitInfo.nSeriousCondDays    = DataTransactionMethod.GetIntValue(obj[28]);
                    clsPatVisitInfo.nCriticalCondDays   = DataTransactionMethod.GetIntValue(obj[29]);
                    clsPatVisitInfo.nICUDays            = DataTransactionMethod.GetIntValue(obj[30]);
                    clsPatVisitInfo.nCCUDays            = DataTransactionMethod.GetIntValue(obj[31]);
                    clsPatVisitInfo.nSecondLevelNursDays = DataTransactionMethod.GetIntValue(obj[32]);
                    clsPatVisitInfo.nInfusionReactTime   = DataTransactionMethod.GetIntValue(obj[33]);
                    clsPatVisitInfo.nDecubitalUlcerTimes = DataTransactionMethod.GetIntValue(obj[34]);
                    clsPatVisitInfo.strMaritalStatus     = DataTransactionMethod.GetStrValue(obj[35]);
                    clsPatVisitInfo.strIdentity          = DataTransactionMethod.GetStrValue(obj[36]);
                    clsPatVisitInfo.strConsultingDoctor  = DataTransactionMethod.GetStrValue(obj[37]);
                    clsPatVisitInfo.bBloodTypeRH         = CIHDDBAccessMethod.ChangeBloodTypeRH(DataTransactionMethod.GetStrValue(obj[38]));
                    clsPatVisitInfo.dTotalCosts          = DataTransactionMethod.GetDoubleValue(obj[39]);
                    clsPatVisitInfo.strOccupation        = DataTransactionMethod.GetStrValue(obj[40]);
                    clsPatVisitInfo.strServiceAgency     = DataTransactionMethod.GetStrValue(obj[41]);
                    clsPatVisitInfo.dtConsultDate        = DataTransactionMethod.GetDateTimeValue(obj[42]);
                    clsPatVisitInfo.dTotalPayments       = DataTransactionMethod.GetDoubleValue(obj[43]);
                    clsPatVisitInfo.ePatAdmCondition     = DataTransactionMethod.GetEnumValue<IHDEnumPatAdmCondition>(DataTransactionMethod.GetCharValue(obj[44]));
                    clsPatVisitInfo.ePatientClass        = DataTransactionMethod.GetEnumValue<IHDEnumPatientClass>(DataTransactionMethod.GetCharValue(obj[45]));
                    clsPatVisitInfo.strAdmissionClause   = DataTransactionMethod.GetStrValue(obj[46]);
                    clsPatVisitInfo.strDeptAdmissionToName = DataTransactionMethod.GetStrValue(obj[47]);
                    clsPatVisitInfo.strDeptDischargeFromName = DataTransactionMethod.GetStrValue(obj[48]);
                    clsPatVisitInfo.strName              = DataTransactionMethod.GetStrValue(obj[49]);
                    clsPatVisitInfo.strPatientClass      = DataTransactionMethod.GetStrValue(obj[50]);
                    clsPatVisitInfo.strPatCondition      = DataTransactionMethod.GetStrValue(obj[51]);
                    clsPatVisitInfo.strDischargeDisposition = DataTransactionMethod.GetStrValue(obj[52]);
                    clsPatVisitInfo.strSex               = DataTransactionMethod.GetStrValue(obj[53]);
                    clsPatVisitInfo.dtDateOfBirth        = DataTransactionMethod.GetDateTimeValue(obj[54]);
                    clsPatVisitInfo.dBodyHeight          = DataTransactionMethod.GetDoubleValue(obj[55]);
                    clsPatVisitInfo.dBodyWeight          = DataTransactionMethod.GetDoubleValue(obj[56]);                                
                    // Up to column 56 the layout matches GetPatVisitInfo; from here the inpatient
                    // number is absent, so marital status code is 57, age 58 and mailing address
                    // 59, and armed services, unit, insurance, duty, service system, work status
                    // and occupation name are not read at all.
                    clsPatVisitInfo.strMaritalStatusCode = DataTransactionMethod.GetStrValue(obj[57]);
                    // Age is skipped on null or DBNull, so an object reused across calls can still
                    // carry an age from an earlier call.
                    if(obj[58] != null && obj[58]!= DBNull.Value)
                    {
                        clsPatVisitInfo.nAge = (int?) Convert.ToInt32(obj[58]);
                    }                
                    clsPatVisitInfo.strMailingAddress    = DataTransactionMethod.GetStrValue(obj[59]);
                    clsPatVisitInfo.strZipCode           = DataTransactionMethod.GetStrValue(obj[60]);
                    clsPatVisitInfo.strRelationShip      = DataTransactionMethod.GetStrValue(obj[61]);
                    clsPatVisitInfo.strNextOfKin         = DataTransactionMethod.GetStrValue(obj[62]);
                    clsPatVisitInfo.strNextOfKinAddress  = DataTransactionMethod.GetStrValue(obj[63]);
                    clsPatVisitInfo.strNextOfKinPhone    = DataTransactionMethod.GetStrValue(obj[64]);
                    clsPatVisitInfo.strNextOfKinZipCode  = DataTransactionMethod.GetStrValue(obj[65]);
                    clsPatVisitInfo.strMedicalPayWay     = DataTransactionMethod.GetStrValue(obj[66]);
                    clsPatVisitInfo.nHbsAgIndicator      = DataTransactionMethod.GetIntValue(obj[67]);
                    clsPatVisitInfo.nHCVAbIndicator      = DataTransactionMethod.GetIntValue(obj[68]);
                    clsPatVisitInfo.nHIVAbIndicator      = DataTransactionMethod.GetIntValue(obj[69]);
                    clsPatVisitInfo.strChiefDoctor       = DataTransactionMethod.GetStrValue(obj[70]);
                    clsPatVisitInfo.strAdvancedStudiesDoctor = DataTransactionMethod.GetStrValue(obj[71]);
                    clsPatVisitInfo.strPracticeDoctorOfGraduate = DataTransactionMethod.GetStrValue(obj[72]);
                    clsPatVisitInfo.strPracticeDoctor    = DataTransactionMethod.GetStrValue(obj[73]);
                    clsPatVisitInfo.strDoctorOfControlQuality = DataTransactionMethod.GetStrValue(obj[74]);
                    clsPatVisitInfo.strNurseOfControlQuality = DataTransactionMethod.GetStrValue(obj[75]);
                    clsPatVisitInfo.dtDateOfControlQuality   = DataTransactionMethod.GetDateTimeValue(obj[76]);
                    clsPatVisitInfo.nFirstCaseIndicator      = DataTransactionMethod.GetIntValue(obj[77]);
                    clsPatVisitInfo.nThirdLevelNursDays      = DataTransactionMethod.GetIntValue(obj[78]);
                    // The last column read is 79; strAdmittedBy and the hospital id that the list
                    // variants fill are not set by this method.
                    clsPatVisitInfo.nTrainingInjuryIndicator = DataTransactionMethod.GetIntValue(obj[79]);
                    // nRet is a found flag set on every row, not a count.
                    nRet = 1;
                }
            }

            return nRet;
        }

        /// <summary>
        /// 取得患者基础信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatBasicInfo"></param>
        /// <returns></returns>
        public int GetPatBasicInfo(string strHql, ref IHDPatBasicInfoList clsListPatBasicInfo) {
            int nRet = 0;
            clsListPatBasicInfo.Clear();
            // Runs the statement as given, without OpenSQL, so every matching row is loaded. The
            // select must supply 28 columns: the 26 of the paged overload plus two more at 26 and
            // 27.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDPatBasicInfo clsPatBasicInfo = new IHDPatBasicInfo();
                    clsPatBasicInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[0]);
                    clsPatBasicInfo.strBirthPlace = DataTransactionMethod.GetStrValue(obj[1]);
                    clsPatBasicInfo.strChargeType = DataTransactionMethod.GetStrValue(obj[2]);
                    clsPatBasicInfo.strIdentity = DataTransactionMethod.GetStrValue(obj[3]);
                    clsPatBasicInfo.strInpNo = DataTransactionMethod.GetStrValue(obj[4]);
                    clsPatBasicInfo.strMailingAddress = DataTransactionMethod.GetStrValue(obj[5]);
                    clsPatBasicInfo.strName = DataTransactionMethod.GetStrValue(obj[6]);
                    clsPatBasicInfo.strNamePhonetic = DataTransactionMethod.GetStrValue(obj[7]);
                    clsPatBasicInfo.strNextOfKin = DataTransactionMethod.GetStrValue(obj[8]);
                    clsPatBasicInfo.strNextOfKinPhone = DataTransactionMethod.GetStrValue(obj[9]);
                    clsPatBasicInfo.strPatientID = DataTransactionMethod.GetStrValue(obj[10]);
                    clsPatBasicInfo.strSex = DataTransactionMethod.GetStrValue(obj[11]);
                    clsPatBasicInfo.strZipCode = DataTransactionMethod.GetStrValue(obj[12]);
                    clsPatBasicInfo.strNation = DataTransactionMethod.GetStrValue(obj[13]);
                    clsPatBasicInfo.strPhoneNumberHome = DataTransactionMethod.GetStrValue(obj[14]);
                    clsPatBasicInfo.strNextOfKinZipCode = DataTransactionMethod.GetStrValue(obj[15]);
                    clsPatBasicInfo.strIDNO = DataTransactionMethod.GetStrValue(obj[16]);
                    clsPatBasicInfo.strPhoneNumberBusiness = DataTransactionMethod.GetStrValue(obj[17]);
                    clsPatBasicInfo.strNextOfKinAddr = DataTransactionMethod.GetStrValue(obj[18]);
                    clsPatBasicInfo.strRelationship = DataTransactionMethod.GetStrValue(obj[19]);
                    clsPatBasicInfo.strBirthPlaceName = DataTransactionMethod.GetStrValue(obj[20]);
                    clsPatBasicInfo.strNationCode = DataTransactionMethod.GetStrValue(obj[21]);
                    clsPatBasicInfo.strCityzenShipName = DataTransactionMethod.GetStrValue(obj[22]);
                    clsPatBasicInfo.strUnitInContrName = DataTransactionMethod.GetStrValue(obj[23]);
                    clsPatBasicInfo.chSexCode = DataTransactionMethod.GetCharValue(obj[24]);
                    clsPatBasicInfo.eSecretLevel = DataTransactionMethod.GetEnumValue<IHDEnumSecretLevel>(DataTransactionMethod.GetIntValue(obj[25]));

                    // strCityzenShip and strUnitInContr are filled only by this overload; items
                    // from the paged one keep the model's defaults for them.
                    clsPatBasicInfo.strCityzenShip = DataTransactionMethod.GetStrValue(obj[26]);
                    clsPatBasicInfo.strUnitInContr = DataTransactionMethod.GetStrValue(obj[27]);

                    clsListPatBasicInfo.Add(clsPatBasicInfo);
                }
                nRet = clsListPatBasicInfo.Count;
            }

            return nRet;
        }
        /// <summary>
        /// 搜索出院离院病人手术信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        public int SearchPatOutHospitalOperation(string strHql, ref IHDOutPatInfoList clsListOutPatInfo) {
            // Groups consecutive rows with the same patient id and visit number into one
            // IHDOutPatInfo and attaches each row's operation to it, with no paging; nIndex is the
            // position of the last item added.
            int nRet = 0;
            clsListOutPatInfo.Clear();

            string strPatientID = null;
            int? nVisitID = 0;
            int nIndex = -1;

            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    string strPatientNow = DataTransactionMethod.GetStrValue(obj[0]);
                    int? nVisitNow = DataTransactionMethod.GetIntValue(obj[1]);
                    // A matching key means a further operation of the visit just opened, so it
                    // goes to the item at nIndex, which is at least 0 once any group has begun.
                    if (strPatientID == strPatientNow && nVisitID == nVisitNow) {
     
                            IHDPatOperationInfo clsPatOperationInfo = new IHDPatOperationInfo();
                            clsPatOperationInfo.dtOperationDate     = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatOperationInfo.nOperationNo        = DataTransactionMethod.GetIntValue(obj[3]);
                            clsPatOperationInfo.nVisitID            = nVisitNow;
                            clsPatOperationInfo.strAnaesthesiaMethod= DataTransactionMethod.GetStrValue(obj[4]);
                            clsPatOperationInfo.strHeal             = DataTransactionMethod.GetStrValue(obj[5]);
                            clsPatOperationInfo.strOperationCode    = DataTransactionMethod.GetStrValue(obj[6]);
                            clsPatOperationInfo.strOperationDesc    = DataTransactionMethod.GetStrValue(obj[7]);
                            clsPatOperationInfo.strOperator         = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatOperationInfo.strPatientID        = strPatientNow;
                            clsPatOperationInfo.strWoundGrade       = DataTransactionMethod.GetStrValue(obj[9]);

                            clsListOutPatInfo[nIndex].clsListPatOperationInfo.Add(clsPatOperationInfo);
                    } else {
                    
                            IHDPatOperationInfo clsPatOperationInfo = new IHDPatOperationInfo();
                            IHDOutPatInfo clsOutPatInfo = new IHDOutPatInfo();

                            clsPatOperationInfo.dtOperationDate     = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatOperationInfo.nOperationNo        = DataTransactionMethod.GetIntValue(obj[3]);
                            clsPatOperationInfo.nVisitID            = nVisitNow;
                            clsPatOperationInfo.strAnaesthesiaMethod= DataTransactionMethod.GetStrValue(obj[4]);
                            clsPatOperationInfo.strHeal             = DataTransactionMethod.GetStrValue(obj[5]);
                            clsPatOperationInfo.strOperationCode    = DataTransactionMethod.GetStrValue(obj[6]);
                            clsPatOperationInfo.strOperationDesc    = DataTransactionMethod.GetStrValue(obj[7]);
                            clsPatOperationInfo.strOperator         = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatOperationInfo.strPatientID        = strPatientNow;
                            clsPatOperationInfo.strWoundGrade       = DataTransactionMethod.GetStrValue(obj[9]);

                            clsOutPatInfo.dtAdmissionDateTime       = DataTransactionMethod.GetDateTimeValue(obj[10]);
                            clsOutPatInfo.dtDateOfBirth             = DataTransactionMethod.GetDateTimeValue(obj[11]);
                            clsOutPatInfo.dtDischargeDateTime       = DataTransactionMethod.GetDateTimeValue(obj[12]);
                            clsOutPatInfo.eDischargeDisposition     = DataTransactionMethod.GetEnumValue<IHDEnumDischargeDisposition>(DataTransactionMethod.GetCharValue(obj[13]));
                            clsOutPatInfo.nVisitId                  = DataTransactionMethod.GetIntValue(obj[1]);
                            clsOutPatInfo.strDeptDischargeFrom      = DataTransactionMethod.GetStrValue(obj[14]);
                            clsOutPatInfo.strDeptDischargeFromName  = DataTransactionMethod.GetStrValue(obj[15]);
                            clsOutPatInfo.strDischargeDisposition   = DataTransactionMethod.GetStrValue(obj[16]);
                            clsOutPatInfo.strDoctorInCharge         = DataTransactionMethod.GetStrValue(obj[17]);
                            clsOutPatInfo.strIdentity               = DataTransactionMethod.GetStrValue(obj[18]);
                            clsOutPatInfo.strInpNo                  = DataTransactionMethod.GetStrValue(obj[19]);
                            clsOutPatInfo.strName                   = DataTransactionMethod.GetStrValue(obj[20]);
                            clsOutPatInfo.strPatientId              = DataTransactionMethod.GetStrValue(obj[0]);
                            clsOutPatInfo.strSex                    = DataTransactionMethod.GetStrValue(obj[21]);

                            clsOutPatInfo.clsListPatOperationInfo.Add(clsPatOperationInfo);
                            // Adding the item before incrementing nIndex keeps nIndex equal to the
                            // new item's position, which the continuation branch relies on.
                            clsListOutPatInfo.Add(clsOutPatInfo);
                            //此处增加
                            nIndex ++;
                    }
                    //将前一次病人信息保存，以供比较
                    strPatientID = strPatientNow; 
                    // Unlike the paged variant, the previous key is refreshed after every row;
                    // since continuation rows carry the same key, the outcome is the same.
                    nVisitID = nVisitNow;
                }
                
                // Returns the number of visits found, not the number of rows: five operation rows
                // for two visits return 2.
                nRet = clsListOutPatInfo.Count;
            }

            return nRet;
        }

        /// <summary>
        /// 搜索出院离院病人诊断信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListOutPatInfo"></param>
        /// <returns></returns>
        public int SearchPatDiagnosis(string strHql, ref IHDOutPatInfoList clsListOutPatInfo) {
            // Unpaged counterpart of the diagnosis search: the same 23-column layout, with every
            // visit group kept and each diagnosis row attached to its visit's item.
            int nRet = 0;
            clsListOutPatInfo.Clear();

            string strPatientID = null;
            int? nVisitID = 0;
            int nIndex = -1;
            
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    string strPatientNow = DataTransactionMethod.GetStrValue(obj[0]);
                    int? nVisitNow = DataTransactionMethod.GetIntValue(obj[1]);
                    if (strPatientID == strPatientNow && nVisitID == nVisitNow) {  
                            IHDPatDiagnosis clsPatDiagnosis = new IHDPatDiagnosis();

                            clsPatDiagnosis.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatDiagnosis.dtDiagDate = DataTransactionMethod.GetDateTimeValue(obj[3]);
                            clsPatDiagnosis.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(obj[4]));
                            clsPatDiagnosis.nDiagDays = DataTransactionMethod.GetIntValue(obj[5]);
                            clsPatDiagnosis.nDiagNo = DataTransactionMethod.GetIntValue(obj[6]);
                            clsPatDiagnosis.nOperTreatIndicator = DataTransactionMethod.GetIntValue(obj[7]);
                            clsPatDiagnosis.nVisitID = nVisitNow;
                            clsPatDiagnosis.strDiagDesc = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatDiagnosis.strDiagnosisType = DataTransactionMethod.GetStrValue(obj[9]);
                            clsPatDiagnosis.strDiagResult = DataTransactionMethod.GetStrValue(obj[10]);
                            clsPatDiagnosis.strPatientID = strPatientNow;

                            // nIndex points to the item created by the group's first row, which
                            // was added in the else branch just before any continuation row can
                            // arrive.
                            clsListOutPatInfo[nIndex].clsListPatDiagnosis.Add(clsPatDiagnosis);
                    } else{

                            IHDPatDiagnosis clsPatDiagnosis = new IHDPatDiagnosis();
                            IHDOutPatInfo clsOutPatInfo = new IHDOutPatInfo();

                            clsPatDiagnosis.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsPatDiagnosis.dtDiagDate = DataTransactionMethod.GetDateTimeValue(obj[3]);
                            clsPatDiagnosis.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(obj[4]));
                            clsPatDiagnosis.nDiagDays = DataTransactionMethod.GetIntValue(obj[5]);
                            clsPatDiagnosis.nDiagNo = DataTransactionMethod.GetIntValue(obj[6]);
                            clsPatDiagnosis.nOperTreatIndicator = DataTransactionMethod.GetIntValue(obj[7]);
                            clsPatDiagnosis.nVisitID = nVisitNow;
                            clsPatDiagnosis.strDiagDesc = DataTransactionMethod.GetStrValue(obj[8]);
                            clsPatDiagnosis.strDiagnosisType = DataTransactionMethod.GetStrValue(obj[9]);
                            clsPatDiagnosis.strDiagResult = DataTransactionMethod.GetStrValue(obj[10]);
                            clsPatDiagnosis.strPatientID = strPatientNow;

                            clsOutPatInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[2]);
                            clsOutPatInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[11]);
                            clsOutPatInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(obj[12]);
                            clsOutPatInfo.eDischargeDisposition = DataTransactionMethod.GetEnumValue<IHDEnumDischargeDisposition>(DataTransactionMethod.GetCharValue(obj[13]));
                            clsOutPatInfo.nVisitId = DataTransactionMethod.GetIntValue(obj[1]);
                            clsOutPatInfo.strDeptDischargeFrom = DataTransactionMethod.GetStrValue(obj[14]);
                            clsOutPatInfo.strDeptDischargeFromName = DataTransactionMethod.GetStrValue(obj[15]);
                            clsOutPatInfo.strDischargeDisposition = DataTransactionMethod.GetStrValue(obj[16]);
                            clsOutPatInfo.strDoctorInCharge = DataTransactionMethod.GetStrValue(obj[17]);
                            clsOutPatInfo.strIdentity = DataTransactionMethod.GetStrValue(obj[18]);
                            clsOutPatInfo.strInpNo = DataTransactionMethod.GetStrValue(obj[19]);
                            clsOutPatInfo.strName = DataTransactionMethod.GetStrValue(obj[20]);
                            clsOutPatInfo.strPatientId = DataTransactionMethod.GetStrValue(obj[0]);
                            clsOutPatInfo.strSex = DataTransactionMethod.GetStrValue(obj[21]);
                            // The admission department is taken from the group's first row only.
                            clsOutPatInfo.strAdmissionDept = DataTransactionMethod.GetStrValue(obj[22]);
                            
                            clsOutPatInfo.clsListPatDiagnosis.Add(clsPatDiagnosis);
                            clsListOutPatInfo.Add(clsOutPatInfo);
                            //此处增加
                            nIndex ++;
                    }
                    //将前一次病人信息保存，以供比较
                    strPatientID = strPatientNow;
                    nVisitID = nVisitNow;
                }
               
                // One item per visit, so the count is the number of distinct adjacent
                // patient-visit groups in the result.
                nRet = clsListOutPatInfo.Count;
            }

            return nRet;
        }
        /// <summary>
        /// 得到患者的单位信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strUnitInContract"></param>
        /// <returns></returns>
        public int GetPatUnitInContractInfo(string strHql, ref string strUnitInContract) {
            int nRet = 0;
            // HQL single-value lookup; UniqueResult throws when more than one row matches, and a
            // null result leaves strUnitInContract unchanged and returns 0.
            object obj = session.CreateQuery(strHql).UniqueResult();
            string strValue = DataTransactionMethod.TakeUniqueResultTransfer<string>(obj);
            if (strValue != null) {
                nRet = 1;
                strUnitInContract = Convert.ToString(strValue);
            }else{
                nRet = 0;
            }
            return nRet;
        }

        /// <summary>
        /// 获取传染病报告单需要的数据
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListCommunicableDiseaseInfo"></param>
        /// <returns></returns>
        public int GetCommunicableDiseaseInfo(string strHql, ref IHDCommunicableDiseaseInfoList clsListCommunicableDiseaseInfo)
        {
            int nRet = 0;

            clsListCommunicableDiseaseInfo.Clear();
            // Thirteen columns per row, 0 to 12: identity and birth data first, admission data at
            // 6 and 7, discharge data at 8 to 10, then department code and name.
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null) {
                foreach (IList obj in lst) {
                    IHDCommunicableDiseaseInfo clsCommunicableDiseaseInfo = new IHDCommunicableDiseaseInfo();

                    clsCommunicableDiseaseInfo.strPatientID = DataTransactionMethod.GetStrValue(obj[0]);
                    clsCommunicableDiseaseInfo.strName = DataTransactionMethod.GetStrValue(obj[1]);
                    clsCommunicableDiseaseInfo.strSex = DataTransactionMethod.GetStrValue(obj[2]);

                    clsCommunicableDiseaseInfo.strMailingAddress = DataTransactionMethod.GetStrValue(obj[3]);
                    clsCommunicableDiseaseInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[4]);
                    clsCommunicableDiseaseInfo.strOccupationName = DataTransactionMethod.GetStrValue(obj[5]);

                    clsCommunicableDiseaseInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(obj[6]);
                    clsCommunicableDiseaseInfo.strAdmissionDiagnosisDesc = DataTransactionMethod.GetStrValue(obj[7]);
                    clsCommunicableDiseaseInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(obj[8]);

                    // The discharge diagnosis is taken with ToString only when present; otherwise
                    // the new object's default remains, while the admission diagnosis at column 7
                    // goes through GetStrValue.
                    if (obj[9] != null && obj[9] != DBNull.Value)
                    { clsCommunicableDiseaseInfo.strDischargeDiagnosisDesc = obj[9].ToString(); }
                    clsCommunicableDiseaseInfo.strTreatResult = DataTransactionMethod.GetStrValue(obj[10]);

                    clsCommunicableDiseaseInfo.strDeptDischargeFrom = DataTransactionMethod.GetStrValue(obj[11]);
                    clsCommunicableDiseaseInfo.strDeptName = DataTransactionMethod.GetStrValue(obj[12]);

                    clsListCommunicableDiseaseInfo.Add(clsCommunicableDiseaseInfo);
                }

                // The count returned equals the number of rows the query produced.
                nRet = clsListCommunicableDiseaseInfo.Count;
            }

            return nRet; 
        }

        /// <summary>
        /// 开始当前会话的事务
        /// </summary>
        public void BeginTrans() 
        {
            // Starts a transaction on the session's current transaction object. TakeExecProc
            // checks IsActive on that same object to enlist its command, so calling this first
            // lets a procedure call share the work; nothing in this class commits or rolls it
            // back.
            session.Transaction.Begin();
        }       
        
        /// <summary>
        /// 通过ADO.NET.的方式在NH中执行存储过程
        /// </summary>
        /// <param name="strProcName"></param>
        /// <param name="inParamList"></param>
        /// <param name="outParamList"></param>
        /// <returns></returns>
        public int TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList) {
            // OutputDic keeps each output parameter object by name so its value can be read after
            // execution, since the caller's dictionary holds only plain values.
            Dictionary<string, IDbDataParameter> OutputDic = new Dictionary<string, IDbDataParameter>();
            int result = 0;

            //创建command
            IDbCommand cmd = session.Connection.CreateCommand();//会话管理器管理

           //** 开始和事务绑定，这个是最关键处；让当前的 Command 参与当前NHibernate 的事务管理中
            if (session.Transaction != null && session.Transaction.IsActive) session.Transaction.Enlist((System.Data.Common.DbCommand)cmd);

            //设置查询
            cmd.CommandText = strProcName;
            // CommandType.StoredProcedure makes strProcName the procedure's name rather than SQL
            // text, and the provider builds the call from the parameters added below; the
            // enlistment just above casts the command to DbCommand, so the provider's command type
            // must derive from it.
            cmd.CommandType = CommandType.StoredProcedure;

            //设置存储过程需要的参数
            IDbDataParameter go;//设置输入参数
            // Inputs are added in the dictionary's enumeration order; for a provider that binds
            // parameters by position rather than by name, that order must match the procedure's
            // parameter list.
            foreach (KeyValuePair<string, object> item in inParamList)
            {
                go = cmd.CreateParameter();
                go.ParameterName = item.Key;
                // Values are passed as given and no DbType is set, so the provider infers each
                // input's type from its runtime value.
                go.Value = item.Value;
                go.Direction = ParameterDirection.Input;
                cmd.Parameters.Add(go);
            }

            IDbDataParameter outParam;//设置返回值参数
            // Each entry of outParamList becomes an output parameter named by its key, with the
            // entry's current value assigned as the parameter's initial Value.
            foreach (KeyValuePair<string, object> item in outParamList)
            {
                outParam = cmd.CreateParameter();
                outParam.ParameterName = item.Key;
                outParam.Value = item.Value;

                //设置OUTPUT输出参数的类别
                outParam.Size = 200;
                // Size 200 is set on every output parameter, which limits how long a
                // variable-length result such as a string can be.
                outParam.Direction = ParameterDirection.Output;

                //暂时特殊处理
                switch (item.Key)
                {
                    // m_pay_way is the only key given an explicit type, AnsiString; every other
                    // output relies on the provider's default typing.
                    case "m_pay_way":
                        outParam.DbType = DbType.AnsiString;
                        break;

                }

                cmd.Parameters.Add(outParam);
                // Add on OutputDic would throw on a repeated name, but the names come from
                // outParamList's keys, which a dictionary already keeps unique.
                OutputDic.Add(item.Key, outParam);
            }

            //执行
            result = cmd.ExecuteNonQuery();

            //取出返回参数的值
            foreach (KeyValuePair<string, IDbDataParameter> item in OutputDic)
                outParamList[item.Key] = item.Value.Value;
                
            // Before this return each output value has been copied into outParamList under its
            // key, replacing the initial value; the loop enumerates OutputDic, so changing
            // outParamList during it is allowed. The result is ExecuteNonQuery's count as the
            // provider reports it.
            return result;
        }

        /// <summary>
        /// Reads eight columns per row into IHDPatBasicInfoForMdeViewer. This overload does not
        /// clear the list first, so rows are appended to anything already in it and the returned
        /// count includes those earlier items.
        /// </summary>
        public int GetPatBasicInfoForMedViewer(string strSQL , ref IHDPatBasicInfoForMdeViewerList clslListPatBasicInfoForMdeViewer)
        {
           int nRet = 0;
           IList lst= session.CreateSQLQuery(strSQL).List();

           if (lst != null)
           {
               foreach (IList obj in lst)
               {
                   IHDPatBasicInfoForMdeViewer model = new IHDPatBasicInfoForMdeViewer();

                    model.strMailingAddress = DataTransactionMethod.GetStrValue(obj[0]);
                    // The test catches only a C# null; a DBNull birth date still goes through
                    // GetDateTimeValue, and a skipped one leaves the model's default date.
                    if(obj[1]!=null)model.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[1]);
                    model.strPatientID = DataTransactionMethod.GetStrValue(obj[2]);
                    model.strName = DataTransactionMethod.GetStrValue(obj[3]);
                    model.strIdentity = DataTransactionMethod.GetStrValue(obj[4]);
                    model.strSex = DataTransactionMethod.GetStrValue(obj[5]);
                    model.strPhoneNumberHome = DataTransactionMethod.GetStrValue(obj[6]);
                    model.strBedLable = DataTransactionMethod.GetStrValue(obj[7]);

                    clslListPatBasicInfoForMdeViewer.Add(model);
               }
               // Count is taken from the whole list after appending, so it equals the number of
               // rows only when the list arrived empty.
               nRet = clslListPatBasicInfoForMdeViewer.Count;

           }


            return nRet;
        }

        /// <summary>
        /// Paged counterpart: the list is cleared first, and IHDFormatSQL.OpenSQL rewrites strSQL
        /// into the statement for the requested page and sets nPageCount, so only that page's rows
        /// remain.
        /// </summary>
        public int GetPatBasicInfoForMedViewer(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL, ref IHDPatBasicInfoForMdeViewerList clslListPatBasicInfoForMdeViewer)
        {
            int nRet = 0;
            clslListPatBasicInfoForMdeViewer.Clear();
            // The rewritten text is still native SQL despite the local name strHql, and it is what
            // runs; strSQL itself is never executed here.
            string strHql = IHDFormatSQL.OpenSQL(nPageIndex, nPageSize, nRecordCount, ref nPageCount, strSQL, session);
            IList lst = session.CreateSQLQuery(strHql).List();
            if (lst != null)
            {
                foreach (IList obj in lst)
                {
                    IHDPatBasicInfoForMdeViewer model = new IHDPatBasicInfoForMdeViewer();

                    model.strMailingAddress = DataTransactionMethod.GetStrValue(obj[0]);
                    if (obj[1] != null) model.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(obj[1]);
                    model.strPatientID = DataTransactionMethod.GetStrValue(obj[2]);
                    model.strName = DataTransactionMethod.GetStrValue(obj[3]);
                    model.strIdentity = DataTransactionMethod.GetStrValue(obj[4]);
                    model.strSex = DataTransactionMethod.GetStrValue(obj[5]);
                    model.strPhoneNumberHome = DataTransactionMethod.GetStrValue(obj[6]);
                    model.strBedLable = DataTransactionMethod.GetStrValue(obj[7]);

                    clslListPatBasicInfoForMdeViewer.Add(model);
                }
                // Returns the number of rows on this page; the total number of pages reaches the
                // caller through nPageCount.
                nRet = clslListPatBasicInfoForMdeViewer.Count;

            }


            return nRet;

        }
    }
}
