/*
 * Builds query strings for patient diagnosis lookups and hands them to the IHDPatDiagnosisListDAO
 * given to the constructor, which runs them and fills the caller's list. Each lookup method checks
 * its arguments, fills a fixed join template with column and table names through
 * IHDFormatSQL.FormatSQL, appends a filter for each optional query field that is set, adds a fixed
 * ordering and returns the count the DAO reports. Any exception, including the argument checks'
 * own, is logged through AddLog and rethrown as CIHDDBException. SetValidate stores a validator
 * object for the IValidatenable interface.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    /// <summary>
    /// 病人诊断列表类的全局业务规则类
    /// </summary>
    public class IHDPatDiagnosisListRules:CIHDDBBase,IValidatenable<IHDPatDiagnosisListValidate>
    {
        
        /// <summary>
        /// 病人诊断列表类的数据库操作类
        /// </summary>
        private IHDPatDiagnosisListDAO patDiagnosisListDAO;
        /// <summary>
        /// 病人诊断列表类的输入验证类
        /// </summary>
        private IHDPatDiagnosisListValidate patDiagnosisListValidate;

        /// <summary>
        /// 初始化病人诊断列表类的全局实例
        /// </summary>
        /// <param name="_examItemDAO">病人诊断列表类的数据库操作类对象</param>
        public IHDPatDiagnosisListRules(IHDPatDiagnosisListDAO _examItemDAO)
        {
            // Every lookup method calls this DAO, so it must not be null.
            patDiagnosisListDAO = _examItemDAO;
        }

       
        /// <summary>
        /// 设置病人诊断列表类的输入验证类
        /// </summary>
        /// <param name="validateClass">病人诊断列表类的输入验证类对象</param>
        public void SetValidate(IHDPatDiagnosisListValidate validateClass)
        {
            patDiagnosisListValidate = validateClass;
        }

       
        /// <summary>
        /// 对应敲诊断查询
        /// </summary>
        /// <param name="clsPatDiagnosisQry">病人的诊断</param>
        /// <param name="clsListPatDiagnosis">敲诊断列表</param>
        /// <returns>成功加载的诊断数目</returns>
        public int GetPatDiagnosis(IHDPatDiagnosisQry clsPatDiagnosisQry, ref IHDPatDiagnosisList clsListPatDiagnosis)
        {
            // Returns 0 only if the DAO reports 0. Every other outcome is either the DAO's count
            // or an exception.
            int nRet = 0;
            try
            {
                if (clsPatDiagnosisQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosisQry");
                }

                if (clsListPatDiagnosis == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatDiagnosis");
                }

                // This method requires a patient ID, so it never returns diagnoses for every
                // patient. A null or empty ID is rejected before any query is built.
                if (clsPatDiagnosisQry.strPatientID == null
                    || clsPatDiagnosisQry.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatDiagnosis.strPatientID");
                }

                // The patient ID is placed inside a quoted literal, so single quotes are doubled
                // to keep it in one literal; for example AB'C becomes AB''C. {19}(+)={20} is
                // Oracle outer-join syntax, so a diagnosis whose type has no DIAGNOSIS_TYPE_DICT
                // row is still returned, with an empty type name.
                string strHQL = "select {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11} from {12},{13},{14} " +
                    "where {15}={16} and {17}={18} and {19}(+)={20} and {21}='" + clsPatDiagnosisQry.strPatientID.Replace("'", "''") + "'";
                // Arguments are listed in placeholder order: {0} to {11} are the selected columns,
                // {12} to {14} are the tables PAT_VISIT, DIAGNOSIS and DIAGNOSIS_TYPE_DICT, and
                // the rest join PAT_VISIT to DIAGNOSIS on patient and visit. The last one, {21},
                // is PAT_VISIT.PATIENT_ID, which the patient ID is compared against.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "DIAGNOSIS.DIAGNOSIS_DATE", "DIAGNOSIS.DIAGNOSIS_NO", "DIAGNOSIS.VISIT_ID", 
                "DIAGNOSIS.TREAT_DAYS", "DIAGNOSIS.DIAGNOSIS_DESC", "DIAGNOSIS.TREAT_RESULT", "DIAGNOSIS.DIAGNOSIS_TYPE", 
                "DIAGNOSIS.OPER_TREAT_INDICATOR", "DIAGNOSIS.PATIENT_ID", "PAT_VISIT.ADMISSION_DATE_TIME",
                "DIAGNOSIS_TYPE_DICT.DIAGNOSIS_TYPE_NAME", 
                "PAT_VISIT.CONSULTING_DOCTOR",
                "PAT_VISIT", "DIAGNOSIS", "DIAGNOSIS_TYPE_DICT", "PAT_VISIT.PATIENT_ID", "DIAGNOSIS.PATIENT_ID", 
                "PAT_VISIT.VISIT_ID", "DIAGNOSIS.VISIT_ID", "DIAGNOSIS_TYPE_DICT.DIAGNOSIS_TYPE_CODE", 
                "DIAGNOSIS.DIAGNOSIS_TYPE", "PAT_VISIT.PATIENT_ID");

                // The enum value is cast to char and written as a one-character quoted literal, so
                // the enum's numeric value must be the character code stored in DIAGNOSIS_TYPE.
                if (clsPatDiagnosisQry.eDiagnosisType != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" 
                        + (char)clsPatDiagnosisQry.eDiagnosisType + "'",
                        "DIAGNOSIS.DIAGNOSIS_TYPE");
                }

                // The number is concatenated without quotes as a numeric literal. A null value
                // leaves the diagnosis number unfiltered.
                if (clsPatDiagnosisQry.nDiagnosisNo != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatDiagnosisQry.nDiagnosisNo,
                        "DIAGNOSIS.DIAGNOSIS_NO");
                }

                if (clsPatDiagnosisQry.nVisitID != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatDiagnosisQry.nVisitID,
                        "DIAGNOSIS.VISIT_ID");
                }

                // The ordering is appended after all filters because the ORDER BY must end the
                // statement. Newest admissions come first, then rows are sorted by type and
                // number.
                strHQL = strHQL + " order by PAT_VISIT.ADMISSION_DATE_TIME desc,DIAGNOSIS.DIAGNOSIS_TYPE,DIAGNOSIS.DIAGNOSIS_NO";

                // Empties the caller's list before the DAO fills it, so the result holds only rows
                // from this query.
                clsListPatDiagnosis.Clear();

               nRet = patDiagnosisListDAO.GetPatDiagnosis(strHQL,ref clsListPatDiagnosis);
    
            }
            catch (Exception e)
            {
                // This also catches the CIHDDBInvalidParamExp thrown above, so callers receive bad
                // arguments as a CIHDDBException too.
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }

        /// <summary>
        /// 加载满足条件的病人诊断列表(自内科中心)
        /// </summary>
        /// <param name="clsPatDiagnosisQry">诊断查询类</param>
        /// <param name="clsListPatDiagnosis">病人诊断列表</param>
        /// <returns>满足条件的列表中的诊断个数</returns>
        public int GetInHospitalPatDiagnosis(IHDPatDiagnosisQry clsPatDiagnosisQry, ref IHDPatDiagnosisList clsListPatDiagnosis)
        {
            int nRet = 0;
            try
            {
                if (clsPatDiagnosisQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosisQry");
                }

                if (clsListPatDiagnosis == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatDiagnosis");
                }

                string strHQL = "select /*+index(pat_visit) */ {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11} from {12},{13},{14},{15} " +
                    "where {16}={17} and {18}={19} " +
                    "and {20}={21} and {22}={23} and {24}(+)={25} ";
                // Arguments are listed in placeholder order. {12} to {15} are the four tables.
                // {16} to {19} join PATS_IN_HOSPITAL to DIAGNOSIS, {20} to {23} join PAT_VISIT to
                // DIAGNOSIS, and {24}(+)={25} outer-joins the type dictionary.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "DIAGNOSIS.DIAGNOSIS_DATE", "DIAGNOSIS.DIAGNOSIS_NO", "DIAGNOSIS.VISIT_ID",
                "DIAGNOSIS.TREAT_DAYS", "DIAGNOSIS.DIAGNOSIS_DESC", "DIAGNOSIS.TREAT_RESULT", "DIAGNOSIS.DIAGNOSIS_TYPE",
                "DIAGNOSIS.OPER_TREAT_INDICATOR", "DIAGNOSIS.PATIENT_ID", "PAT_VISIT.ADMISSION_DATE_TIME",
                "DIAGNOSIS_TYPE_DICT.DIAGNOSIS_TYPE_NAME",
                "PAT_VISIT.CONSULTING_DOCTOR","PAT_VISIT", "DIAGNOSIS", "DIAGNOSIS_TYPE_DICT", "PATS_IN_HOSPITAL", "PATS_IN_HOSPITAL.PATIENT_ID", 
                "DIAGNOSIS.PATIENT_ID", "PATS_IN_HOSPITAL.VISIT_ID", "DIAGNOSIS.VISIT_ID", "PAT_VISIT.PATIENT_ID", "DIAGNOSIS.PATIENT_ID", 
                "PAT_VISIT.VISIT_ID", "DIAGNOSIS.VISIT_ID", "DIAGNOSIS_TYPE_DICT.DIAGNOSIS_TYPE_CODE", 
                "DIAGNOSIS.DIAGNOSIS_TYPE");

                if (clsPatDiagnosisQry.eDiagnosisType != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" 
                        + (char)clsPatDiagnosisQry.eDiagnosisType + "'",
                        "DIAGNOSIS.DIAGNOSIS_TYPE");
                }

                if (clsPatDiagnosisQry.nDiagnosisNo != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatDiagnosisQry.nDiagnosisNo,
                        "DIAGNOSIS.DIAGNOSIS_NO");
                }

                if (clsPatDiagnosisQry.nVisitID != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatDiagnosisQry.nVisitID,
                        "DIAGNOSIS.VISIT_ID");
                }

                // Unlike GetPatDiagnosis, the patient ID is optional here. With no filters set,
                // the query returns diagnoses for every visit listed in PATS_IN_HOSPITAL.
                if (clsPatDiagnosisQry.strPatientID != null
                    && clsPatDiagnosisQry.strPatientID != string.Empty)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" + clsPatDiagnosisQry.strPatientID.Replace("'", "''") + "'",
                        "DIAGNOSIS.PATIENT_ID");
                }

                // Department and ward filter on PATS_IN_HOSPITAL columns, and each is
                // quote-doubled like the patient ID. An empty string counts as not set.
                if (clsPatDiagnosisQry.strDeptCode != null
                    && clsPatDiagnosisQry.strDeptCode != string.Empty)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" + clsPatDiagnosisQry.strDeptCode.Replace("'", "''") + "'",
                        "PATS_IN_HOSPITAL.DEPT_CODE");
                }

                if (clsPatDiagnosisQry.strWardCode != null
                    && clsPatDiagnosisQry.strWardCode != string.Empty)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" + clsPatDiagnosisQry.strWardCode.Replace("'", "''") + "'",
                        "PATS_IN_HOSPITAL.WARD_CODE");
                }

                strHQL = strHQL + " order by PAT_VISIT.ADMISSION_DATE_TIME desc, DIAGNOSIS.DIAGNOSIS_TYPE,DIAGNOSIS.DIAGNOSIS_NO";

              // The DAO receives the caller's list by ref and decides how to fill it. Nothing here
              // clears it first.
              nRet = patDiagnosisListDAO.GetInHospitalPatDiagnosis(strHQL,ref clsListPatDiagnosis);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }


        /// <summary>
        /// 加载满足条件的病人诊断列表(自内科中心)
        /// </summary>
        /// <param name="clsPatDiagnosisQry">诊断查询类</param>
        /// <param name="clsListPatDiagnosis">病人诊断列表</param>
        /// <returns>满足条件的列表中的诊断个数</returns>
        public int GetOutHospitalPatDiagnosis(IHDPatDiagnosisQry clsPatDiagnosisQry, ref IHDPatDiagnosisList clsListPatDiagnosis)
        {
            int nRet = 0;
            try
            {
                if (clsPatDiagnosisQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosisQry");
                }

                if (clsListPatDiagnosis == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatDiagnosis");
                }

                // Keeps visits that have an MR_ON_LINE row whose STATUS is not '*' and that have
                // no matching PATS_IN_HOSPITAL row, checked through the NOT EXISTS subquery. In
                // SQL a null STATUS fails <> '*', so such rows are dropped as well.
                string strHQL = "select {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11} from {12},{13},{14},{15} " +
                                "where {16}={17} and {18}={19} and {20}={21} and {22}={23} and {24}(+)={25} "+
                               " and not exists (select {26} from {27} where {28} = {29} and {30} = {31}) and {32}<>'*'";
                // Arguments are listed in placeholder order. {15} adds MR_ON_LINE as a fourth
                // table, {26} to {31} fill the NOT EXISTS subquery on PATS_IN_HOSPITAL, and {32}
                // is MR_ON_LINE.STATUS.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "DIAGNOSIS.DIAGNOSIS_DATE", "DIAGNOSIS.DIAGNOSIS_NO", "DIAGNOSIS.VISIT_ID",
                "DIAGNOSIS.TREAT_DAYS", "DIAGNOSIS.DIAGNOSIS_DESC", "DIAGNOSIS.TREAT_RESULT", "DIAGNOSIS.DIAGNOSIS_TYPE",
                "DIAGNOSIS.OPER_TREAT_INDICATOR", "DIAGNOSIS.PATIENT_ID", "PAT_VISIT.ADMISSION_DATE_TIME",
                "DIAGNOSIS_TYPE_DICT.DIAGNOSIS_TYPE_NAME",
                "PAT_VISIT.CONSULTING_DOCTOR", "PAT_VISIT", "DIAGNOSIS", "DIAGNOSIS_TYPE_DICT", "MR_ON_LINE", "MR_ON_LINE.PATIENT_ID",
                "DIAGNOSIS.PATIENT_ID", "MR_ON_LINE.VISIT_ID", "DIAGNOSIS.VISIT_ID", "PAT_VISIT.PATIENT_ID", "DIAGNOSIS.PATIENT_ID",
                "PAT_VISIT.VISIT_ID", "DIAGNOSIS.VISIT_ID", "DIAGNOSIS_TYPE_DICT.DIAGNOSIS_TYPE_CODE",
                "DIAGNOSIS.DIAGNOSIS_TYPE", "PATS_IN_HOSPITAL.PATIENT_ID", 
                "PATS_IN_HOSPITAL", "PATS_IN_HOSPITAL.PATIENT_ID", "PAT_VISIT.PATIENT_ID",
                "PATS_IN_HOSPITAL.VISIT_ID", "PAT_VISIT.VISIT_ID",
                "MR_ON_LINE.STATUS");

                if (clsPatDiagnosisQry.eDiagnosisType != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='"
                        + (char)clsPatDiagnosisQry.eDiagnosisType + "'",
                        "DIAGNOSIS.DIAGNOSIS_TYPE");
                }

                if (clsPatDiagnosisQry.nDiagnosisNo != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatDiagnosisQry.nDiagnosisNo,
                        "DIAGNOSIS.DIAGNOSIS_NO");
                }

                if (clsPatDiagnosisQry.nVisitID != null)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsPatDiagnosisQry.nVisitID,
                        "DIAGNOSIS.VISIT_ID");
                }

                // The patient ID is optional here and is quote-doubled before being placed in the
                // literal.
                if (clsPatDiagnosisQry.strPatientID != null
                    && clsPatDiagnosisQry.strPatientID != string.Empty)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" + clsPatDiagnosisQry.strPatientID.Replace("'", "''") + "'",
                        "DIAGNOSIS.PATIENT_ID");
                }

                // The requesting doctor ID filters on MR_ON_LINE.REQUEST_DOCTOR_ID, so it narrows
                // results to visits that doctor requested in MR_ON_LINE.
                if (clsPatDiagnosisQry.strRequestDoctorId != null
                    && clsPatDiagnosisQry.strRequestDoctorId != string.Empty)
                {
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}='" + clsPatDiagnosisQry.strRequestDoctorId.Replace("'", "''") + "'",
                        "MR_ON_LINE.REQUEST_DOCTOR_ID");
                }

                strHQL = strHQL + " order by PAT_VISIT.ADMISSION_DATE_TIME desc,DIAGNOSIS.DIAGNOSIS_TYPE,DIAGNOSIS.DIAGNOSIS_NO";

               nRet = patDiagnosisListDAO.GetOutHospitalPatDiagnosis(strHQL, ref clsListPatDiagnosis);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }


        /// <summary>
        /// 获取指定病人该次就诊中的诊断对应信息列表
        /// </summary>
        /// <param name="strPatID">病人ID</param>
        /// <param name="nVisitID">就诊次数</param>
        /// <param name="clsListDiagComp">病人诊断对应信息列表（[out]）</param>
        /// <returns>满足条件的诊断对应信息个数</returns>
        public int GetPatDiagCompList(String strPatID, int nVisitID, ref IHDPatDiagCompList clsListDiagComp) {
            int nRet = 0;
            try
            {
                // All three arguments are required. Visit 0 is accepted and only negative visit
                // numbers are rejected.
                if (strPatID == null || strPatID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatID");
                }

                if (nVisitID < 0)
                {
                    throw new CIHDDBInvalidParamExp("nVisitID");
                }

                if (clsListDiagComp == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListDiagComp");
                }

                // This is an HQL query over mapped entity names and properties such as
                // c.Id.PatientId, not table columns. It joins each DiagComparing row to its group
                // and correspondence dictionary entries. The visit number is written as a bare
                // integer.
                string strHQL = "select a.DiagCompGroupName,a.DiagCompGroupCode,b.DiagCorrName,b.DiagCorrCode from DiagCompGroupDict a,DiagCorrDict b,DiagComparing c"+
                                " where c.Id.DiagCompareGroup=a.DiagCompGroupCode and c.DiagCorrespondence=b.DiagCorrCode and " + 
                                " c.Id.PatientId='" + strPatID.Replace("'", "''") + "' and c.Id.VisitId=" + nVisitID;

                // The patient ID and visit number are passed to the DAO as well as being embedded
                // in the query.
                nRet = patDiagnosisListDAO.GetPatDiagCompList(strHQL, strPatID, nVisitID, ref clsListDiagComp);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }

    }
}
