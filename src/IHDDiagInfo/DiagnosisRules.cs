/*
 * Inserts, updates and deletes patient diagnosis rows through the DAO given at construction. Each
 * method checks the patient id and visit id inside its try, so a missing value is logged and
 * reaches the caller as a CIHDDBException wrapping the CIHDDBInvalidParamExp. Insert builds a
 * mapped Diagnosis and saves it, while update and delete build HQL strings for the DAO to run.
 */
using System;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    public class DiagnosisRules : CIHDDBBase, IValidatenable<DiagnosisValidate>
    {
        #region 内部变量

        /// <summary>
        /// 数据映射基类
        /// </summary>
        private DiagnosisDAO diagnosisDAO;
        /// <summary>
        /// 验证类基类
        /// </summary>
        private DiagnosisValidate diagnosisValidate;
        #endregion

        #region 1、构造方法

        /// <summary>
        /// 构造规则类
        /// </summary>
        /// <param name="_examItemDAO"></param>
        public DiagnosisRules(DiagnosisDAO _examItemDAO)
        {
            this.diagnosisDAO = _examItemDAO;
        }
        #endregion

        #region 2、设置验证操作

        /// <summary>
        /// 设置验证操作
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(DiagnosisValidate validateClass)
        {
            this.diagnosisValidate = validateClass;
        }
        #endregion

        #region 3、增、改、删操作

        /// <summary>
        /// 插入病人诊断信息
        /// </summary>
        /// <param name="clsPatDiagnosis">病人诊断类</param>
        /// <returns>影响行数</returns>
        public int InsertPatDiagnosis(IHDPatDiagnosis clsPatDiagnosis)
        {
            int nSetRec = 0;//返回值
            try
            {
                if (clsPatDiagnosis == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis");
                }

                if (clsPatDiagnosis.strPatientID == null || clsPatDiagnosis.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.strPatientID");
                }

                // A missing or negative visit id is rejected; zero passes.
                if (clsPatDiagnosis.nVisitID == null || clsPatDiagnosis.nVisitID < 0)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.nVisitID");
                }


                ModelMapping.Diagnosis diagnosis = new Diagnosis();
                // The key is patient id, visit id, diagnosis type and diagnosis number, so all
                // four are set on the new key object.
                diagnosis.Id = new DiagnosisId();
                diagnosis.Id.PatientId = clsPatDiagnosis.strPatientID;
                diagnosis.Id.VisitId = (decimal)clsPatDiagnosis.nVisitID.Value;
                // A diagnosis type that is not set is stored as an empty string; otherwise the
                // enum's char value becomes a one-character string.
                diagnosis.Id.DiagnosisType = clsPatDiagnosis.eDiagnosisType.HasValue ? ((char)clsPatDiagnosis.eDiagnosisType.Value).ToString() : string.Empty;
                // nDiagNo is not checked above; if it is null, .Value throws, and the catch logs
                // that and rethrows it as CIHDDBException.
                diagnosis.Id.DiagnosisNo = (decimal)clsPatDiagnosis.nDiagNo.Value;
                diagnosis.DiagnosisDesc = clsPatDiagnosis.strDiagDesc;
                diagnosis.DiagnosisDate = clsPatDiagnosis.dtDiagDate;
                diagnosis.TreatDays = (decimal?)clsPatDiagnosis.nDiagDays;
                diagnosis.TreatResult = clsPatDiagnosis.strDiagResult;

                diagnosis.OperTreatIndicator = clsPatDiagnosis.nOperTreatIndicator;
                
                this.diagnosisDAO.Save(diagnosis);
                // Reaching here means Save returned without throwing, so one row is reported.
                nSetRec = 1;
                
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }           
            return nSetRec;
        }

        /// <summary>
        /// 更新病人诊断信息
        /// </summary>
        /// <param name="clsPatDiagnosis">病人诊断类</param>
        /// <returns>影响行数</returns>
        public int UpdatePatDiagnosis(IHDPatDiagnosis clsPatDiagnosis)
        {
            int nSetRec = 0;//返回值
            try
            {
                if (clsPatDiagnosis == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis");
                }

                if (clsPatDiagnosis.strPatientID == null || clsPatDiagnosis.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.strPatientID");
                }

                if (clsPatDiagnosis.nVisitID == null || clsPatDiagnosis.nVisitID < 0)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.nVisitID");
                }


                // Update needs all three key values used in its where clause, so the diagnosis
                // number is required here, unlike in delete.
                if (clsPatDiagnosis.nDiagNo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.nDiagNo");
                }

                // The nine question marks stay as positional parameters: six set values followed
                // by patient id, visit id and diagnosis number. diagnosisDAO.Update receives the
                // finished string with clsPatDiagnosis, and its result is returned.
                string strHql = "update {0} set {1}=?,{2}=?,{3}=?,{4}=?,{5}=?,{6}=? where {7}=? and {8}=? and {9}=?";
                // The array lines up with {0} through {9}: the entity with its alias, then the six
                // set properties, then the three key properties.
                strHql = IHDFormatSQL.FormatSQL(strHql,new object[] {"Diagnosis T1",
					"T1.Id.DiagnosisType",
					"T1.DiagnosisDesc",
					"T1.DiagnosisDate",
					"T1.TreatDays",
					"T1.TreatResult",
					"T1.OperTreatIndicator",
					"T1.Id.PatientId",
					"T1.Id.VisitId",
					"T1.Id.DiagnosisNo"});

                // When a type is given it is added as a quoted char literal, which narrows the
                // match further; a type whose char is X adds and T1.Id.DiagnosisType = 'X'.
                if (clsPatDiagnosis.eDiagnosisType != null)
                {
                    strHql += " and T1.Id.DiagnosisType = '" + (char)clsPatDiagnosis.eDiagnosisType.Value + "'";
                }

                nSetRec= diagnosisDAO.Update(strHql, clsPatDiagnosis);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nSetRec;
        }

        /// <summary>
        /// 删除病人诊断信息
        /// </summary>
        /// <param name="clsPatDiagnosis">病人诊断类</param>
        /// <returns>影响行数</returns>
        public int DeletePatDiagnosis(IHDPatDiagnosis clsPatDiagnosis)
        {
            int nSetRec = 0;
            try
            {
                if (clsPatDiagnosis == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis");
                }

                if (clsPatDiagnosis.strPatientID == null || clsPatDiagnosis.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.strPatientID");
                }

                if (clsPatDiagnosis.nVisitID == null || clsPatDiagnosis.nVisitID < 0)
                {
                    throw new CIHDDBInvalidParamExp("clsPatDiagnosis.nVisitID");
                }

                // The patient id has its single quotes doubled for the literal, and the visit id
                // is appended as a number, so patient P1 with visit 2 gives from  Diagnosis a
                // where a.Id.PatientId='P1' and a.Id.VisitId= 2.
                string hql = "from  Diagnosis a where a.Id.PatientId='" +
                                clsPatDiagnosis.strPatientID.Replace("'", "''") + "' and a.Id.VisitId= " + clsPatDiagnosis.nVisitID;
                // Without a diagnosis number, every diagnosis of that visit matches, narrowed only
                // by the type if one is given.
                if (clsPatDiagnosis.nDiagNo != null)
                    hql += " and a.Id.DiagnosisNo=" + clsPatDiagnosis.nDiagNo;

                if ( clsPatDiagnosis.eDiagnosisType !=null)
                {
                    hql += " and a.Id.DiagnosisType = '" + (char)clsPatDiagnosis.eDiagnosisType.Value + "'";
                }

                // Whatever the DAO's Delete returns for this query is passed back as the result.
                nSetRec = diagnosisDAO.Delete(hql);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nSetRec;

        }
        
        #endregion
    }
}
