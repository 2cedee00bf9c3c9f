/*
 * Builds the study-case list for one requesting doctor and one status. GetAllStudyCaseInfo needs
 * SetValidate to have been called first, because it checks its arguments through clsValidate. It
 * then fills a query template through IHDFormatSQL, using Oracle (+) outer joins that drive from
 * MR_ON_LINE, and passes the text to the DAO. It converts each raw row through MrOnLine,
 * PatMasterIndex and Diagnosis objects into an IHDStudyCaseInfo. Any failure is logged and
 * rethrown wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ModelMapping;
using NHibernate;
using System.Xml.Serialization;
using EMRS.DataModel;
using NHibernate.Criterion;
using System.Collections;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 研究病例信息列表相关操作
    /// </summary>
    public class IHDStudyCaseInfoListRule : CIHDDBBase, IValidatenable<IHDStudyCaseInfoListValidater>
    {

        /// <summary>
        /// DAO that runs the built query text; it is set only by the constructor.
        /// </summary>
        private IHDStudyCaseInfoListDAO clsDAO;

        /// <summary>
        /// Stays null until SetValidate is called; if it is null, the first argument check throws
        /// NullReferenceException, which the catch wraps.
        /// </summary>
        private IHDStudyCaseInfoListValidater clsValidate;

        public IHDStudyCaseInfoListRule(IHDStudyCaseInfoListDAO classDA0)
        {
            this.clsDAO = classDA0;
        }

        public void SetValidate(IHDStudyCaseInfoListValidater validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 获得所有研究病例信息
        /// </summary>
        /// <param name="strDoctorID">医生ID</param>
        /// <param name="strStatus">状态</param>
        /// <param name="clsLisStudyCaseInfo">研究病例信息列表</param>
        /// <returns>返回结果</returns>
        public int GetAllStudyCaseInfo(string strDoctorID, string strStatus, ref IHDStudyCaseInfoList clsLisStudyCaseInfo)
        {
            int nRet = 0;
            // {0}-{11} are the selected columns, in the order the rows are read back below;
            // {12}-{14} are the tables with aliases; {15}-{20} are three join pairs with T1 and T2
            // optional; {21} and {22} put fixed diagnosis-number and type values inside the outer
            // join, so a patient without such a diagnosis still appears with a null description.
            string strHql = "select distinct {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11} from {12},{13},{14} where {15} = {16}(+) and {17} = {18}(+) and {19} = {20}(+) and {21}(+) = '1' and  {22}(+) ='3'";

            try
            {
                if (clsValidate.NullValueOfValidate(strDoctorID))
                {
                    throw new CIHDDBInvalidParamExp("strDoctorID");
                }
                if (clsValidate.NullValueOfValidate(strStatus))
                {
                    throw new CIHDDBInvalidParamExp("strStatus");
                }
                if (clsValidate.NullValueOfValidate(clsLisStudyCaseInfo))
                {
                    throw new CIHDDBInvalidParamExp("clsLisStudyCaseInfo");
                }
                strHql = IHDFormatSQL.FormatSQL(strHql, "T3.PATIENT_ID", "T3.VISIT_ID", "T1.NAME", "T1.SEX", "T3.STATUS", "T3.REQUEST_DOCTOR_ID", "T3.REQUEST_DATE_TIME", "T1.NAME_PHONETIC", "T1.DATE_OF_BIRTH", "T1.CHARGE_TYPE", "T1.INP_NO", "T2.DIAGNOSIS_DESC", "PAT_MASTER_INDEX T1", "DIAGNOSIS T2", 
                        "MR_ON_LINE T3", "T3.PATIENT_ID", "T1.PATIENT_ID", "T3.PATIENT_ID", "T2.PATIENT_ID", "T3.VISIT_ID", "T2.VISIT_ID", "T2.DIAGNOSIS_NO", "T2.DIAGNOSIS_TYPE");
                
                // The list is cleared only after all arguments pass, so a rejected call leaves the
                // caller's old contents in place.
                clsLisStudyCaseInfo.Clear();
                // These filters act on T3 columns only, after all the join conditions; for
                // example, status X and doctor D add " and T3.STATUS=X and T3.REQUEST_DOCTOR_ID=D"
                // as FormatSQL renders them.
                strHql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T3.STATUS", strStatus);
                strHql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T3.REQUEST_DOCTOR_ID", strDoctorID);
                IList lstMrOnlineAndIndex = clsDAO.Load(strHql);

                if (lstMrOnlineAndIndex != null && lstMrOnlineAndIndex.Count > 0)
                {
                    MrOnLine clsMrOnLine;
                    PatMasterIndex clsPatMasterIndex;
                    Diagnosis clsDiagnosis;
                    IHDStudyCaseInfo clsStudyCaseInfo;
                    // Each row arrives as object[] with index i matching placeholder {i} of the
                    // select list; changing the column order above means changing these indexes
                    // too.
                    foreach (object[] mrOnLineAndIndex in lstMrOnlineAndIndex)
                    {
                        clsMrOnLine = new MrOnLine();
                        clsMrOnLine.Id = new MrOnLineId();
                        clsPatMasterIndex = new PatMasterIndex();
                        clsDiagnosis = new Diagnosis();
                        clsMrOnLine.Id.PatientId = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[0]);
                        // GetIntValue returns a nullable int, so .Value throws
                        // InvalidOperationException when VISIT_ID is null; the catch wraps it in
                        // CIHDDBException.
                        clsMrOnLine.Id.VisitId = DataTransactionMethod.GetIntValue(mrOnLineAndIndex[1]).Value;  
                        clsPatMasterIndex.Name = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[2]);
                        clsPatMasterIndex.Sex = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[3]);
                        clsMrOnLine.Status = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[4]);
                        clsMrOnLine.RequestDoctorId = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[5]);
                        clsMrOnLine.RequestDateTime = DataTransactionMethod.GetDateTimeValue(mrOnLineAndIndex[6]);
                        clsPatMasterIndex.NamePhonetic = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[7]);
                        clsPatMasterIndex.DateOfBirth = DataTransactionMethod.GetDateTimeValue(mrOnLineAndIndex[8]);
                        clsPatMasterIndex.ChargeType = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[9]);
                        clsPatMasterIndex.InpNo = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[10]);
                        clsDiagnosis.DiagnosisDesc = DataTransactionMethod.GetStrValue(mrOnLineAndIndex[11]);
                        
                        // The values are copied a second time, from the intermediate entities into
                        // the output object; the entities are then dropped.
                        clsStudyCaseInfo = new IHDStudyCaseInfo();
                        clsStudyCaseInfo.strPatientID = DataTransactionMethod.GetStrValue(clsMrOnLine.Id.PatientId);
                        clsStudyCaseInfo.nVisitId = DataTransactionMethod.GetIntValue(clsMrOnLine.Id.VisitId);  
                        clsStudyCaseInfo.strName = DataTransactionMethod.GetStrValue(clsPatMasterIndex.Name);
                        clsStudyCaseInfo.strSex = DataTransactionMethod.GetStrValue(clsPatMasterIndex.Sex);
                        // The status string is reduced to one char by GetCharValue and then mapped
                        // to IHDEnumMROnLineStatus.
                        clsStudyCaseInfo.eStatus = DataTransactionMethod.GetEnumValue<IHDEnumMROnLineStatus>(DataTransactionMethod.GetCharValue(clsMrOnLine.Status));
                        clsStudyCaseInfo.strRequestDoctorID = DataTransactionMethod.GetStrValue(clsMrOnLine.RequestDoctorId);
                        clsStudyCaseInfo.dtRequestDateTime = DataTransactionMethod.GetDateTimeValue(clsMrOnLine.RequestDateTime);
                        clsStudyCaseInfo.strNamePhonetic = DataTransactionMethod.GetStrValue(clsPatMasterIndex.NamePhonetic);
                        clsStudyCaseInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(clsPatMasterIndex.DateOfBirth);
                        clsStudyCaseInfo.strChargeType = DataTransactionMethod.GetStrValue(clsPatMasterIndex.ChargeType);
                        clsStudyCaseInfo.strInpNo = DataTransactionMethod.GetStrValue(clsPatMasterIndex.InpNo);
                        clsStudyCaseInfo.strDiagnosisDesc = DataTransactionMethod.GetStrValue(clsDiagnosis.DiagnosisDesc);
                  
                        clsLisStudyCaseInfo.Add(clsStudyCaseInfo);
                    }
                }

                // Because the list was cleared first, this count equals the number of rows
                // returned.
                nRet = clsLisStudyCaseInfo.Count;
            }
            catch (Exception theExep)
            {
                // Every exception, including CIHDDBInvalidParamExp from the argument checks, is
                // logged and reaches the caller wrapped as CIHDDBException.
                CIHDDBBase.AddLog(theExep);
                throw new CIHDDBException(theExep);
            }
            return nRet;
        }
    }
}
