/*
 * Applies the rules for saving and deleting general nursing record summaries. A caller builds it
 * with a DAO and must call SetValidate before any insert or delete, because the validator field is
 * used without a null check. After that, records are inserted or deleted by patient ID and visit
 * ID. Insert converts the incoming record into the mapped entity and merges it, while delete
 * builds a parameterised HQL statement. Every failure, including invalid parameters, is logged and
 * rethrown wrapped in CIHDDBException.
 */
using System;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 功能：一般护理记录处理规则类。
    /// </summary>
	public class NormalNurserecordSummaryRules : CIHDDBBase, IValidatenable<NormalNurserecordSummaryValidate>
    {
        /// <summary>
        /// Supplied by the constructor and used for both the merge and the HQL delete.
        /// </summary>
        private NormalNurserecordSummaryDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate is called; any insert or delete before that fails with an
        /// exception, which is then wrapped in CIHDDBException.
        /// </summary>
        private NormalNurserecordSummaryValidate clsValidate;
        #region 构造函数
        /// <summary>
        /// 功能：构造函数
        /// 参数：
        /// classDAO－一般护理记录数据操作类
        /// 返回：无
        /// </summary>
        /// <param name="classDA0"></param>
        public NormalNurserecordSummaryRules(NormalNurserecordSummaryDAO classDA0)
        {
            this.clsDAO = classDA0;
        }
        #endregion

        #region 设置验证类
        /// <summary>
        /// 功能：设置验证类
        /// 参数：
        /// validateClass- 验证数据有效性类
        /// 返回：无
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(NormalNurserecordSummaryValidate validateClass)
        {
            clsValidate = validateClass;
        }
        #endregion

        #region 插入一个一般护理记录到数据库
        /// <summary>
        /// 功能：插入一个一般护理记录到数据库
        /// 参数：
        /// clsNormalNurseRecord－一般护理记录实体类
        /// 返回：成功返回1,失败返回0。
        /// </summary>
        /// <param name="clsNormalNurseRecord">一般护理记录实体类</param>
        /// <returns>成功返回1,失败返回0。</returns>
        public int InsertNormalNurseRecordSummary(IHDNormalNurseRecord clsNormalNurseRecord)
        {
            int nReturn = 0;
            try
            {
                #region 验证关键数据
                // A true result from NullValueOfValidate means the value is unusable. The record
                // itself is checked first, so the two field checks below never dereference null.
                if (clsValidate.NullValueOfValidate(clsNormalNurseRecord))
                {
                    throw new CIHDDBInvalidParamExp("clsNormalNurseRecord");
                }
                if (clsValidate.NullValueOfValidate(clsNormalNurseRecord.strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("clsNormalNurseRecord.strPatientId");
                }
                // The visit ID must pass this check because ConverIHDToEntity takes .Value of its
                // decimal form, which throws when that conversion yields no value.
                if (clsValidate.NullValueOfValidate(clsNormalNurseRecord.nVisitId))
                {
                    throw new CIHDDBInvalidParamExp("clsNormalNurseRecord.nVisitId");
                } 
                #endregion

                // Conversion happens only after all three checks pass, since it reads both key
                // fields.
                NormalNurserecordSummary entityNormalNurseRecord = ConverIHDToEntity(clsNormalNurseRecord);
                //保存此一般护理记录实体类                
                clsDAO.Merge(entityNormalNurseRecord);
                // This is reached only when the merge returns normally, so the method never
                // returns 0; failures come out as exceptions instead.
                nReturn = 1;
            }
            catch (Exception expTemp)
            {
                // The original exception is logged and then wrapped, including the
                // CIHDDBInvalidParamExp thrown by the checks above. Callers therefore see
                // CIHDDBException rather than the parameter exception type.
                CIHDDBBase.AddLog(expTemp);
                throw new CIHDDBException(expTemp);
            }
            return nReturn;
        }
        #endregion ---插入一个一般护理记录到数据库 

        #region 将医护通实体类转成编目系统实体类
        /// <summary>
        /// 功能：将医护通实体类转成编目系统实体类
        /// 参数：
        /// clsNormalNurseRecord－医护通一般护理记录实体类
        /// 返回：ModelMapping.NormalNurserecordSummary－编目系统一般护理记录实体类
        /// </summary>
        /// <param name="clsNormalNurseRecord">医护通一般护理记录实体类</param>
        /// <returns>ModelMapping.NormalNurserecordSummary－编目系统一般护理记录实体类</returns>
        private NormalNurserecordSummary ConverIHDToEntity(IHDNormalNurseRecord clsNormalNurseRecord)
        {
            // The key object is created and attached before its fields are set, because the
            // assignments below write through entity.Id.
            NormalNurserecordSummary entityNormalNurseRecord = new NormalNurserecordSummary();
            NormalNurserecordSummaryId Id = new NormalNurserecordSummaryId();
            entityNormalNurseRecord.Id = Id;
            entityNormalNurseRecord.Id.PatientId = clsNormalNurseRecord.strPatientId;
            // The key needs a definite number, hence .Value on the converted visit ID;
            // InsertNormalNurseRecordSummary has already rejected a missing one.
            entityNormalNurseRecord.Id.VisitId = DataTransactionMethod.GetDecimalValue(clsNormalNurseRecord.nVisitId).Value;
            entityNormalNurseRecord.AlergyRecord = clsNormalNurseRecord.strAlergyRecord;
            entityNormalNurseRecord.Anamnesis = clsNormalNurseRecord.strAnamnesis;
            entityNormalNurseRecord.BloodPressure = clsNormalNurseRecord.strBloodPressure;
            entityNormalNurseRecord.Brow = clsNormalNurseRecord.strBrow;
            entityNormalNurseRecord.Consciousness = clsNormalNurseRecord.strConsciousness;
            entityNormalNurseRecord.CultureLevel = clsNormalNurseRecord.strCultrueLevel;
            entityNormalNurseRecord.Diction = clsNormalNurseRecord.strDiction;
            entityNormalNurseRecord.DietaryPattern = clsNormalNurseRecord.strDietaryPattern;
            entityNormalNurseRecord.DrainageTube = clsNormalNurseRecord.strDrainageTube;
            entityNormalNurseRecord.ExactBody = clsNormalNurseRecord.strExactBody;
            entityNormalNurseRecord.ExcretionDefecation = clsNormalNurseRecord.strExcretionDefecation;
            entityNormalNurseRecord.ExcretionUrine = clsNormalNurseRecord.strExcretionUrine;
            entityNormalNurseRecord.IntravenousInfusion = clsNormalNurseRecord.strIntravenousInfusion;
            entityNormalNurseRecord.Limbs = clsNormalNurseRecord.strLimbs;
            entityNormalNurseRecord.NutritionalStatus = clsNormalNurseRecord.strNutritionalStatus;
            entityNormalNurseRecord.Other = clsNormalNurseRecord.strOther;
            entityNormalNurseRecord.PatientClass = clsNormalNurseRecord.strPatientClass;
            entityNormalNurseRecord.Posture = clsNormalNurseRecord.strPosture;
            // A null print indicator stays null; any other value is converted to decimal.
            entityNormalNurseRecord.PrintIndicator = clsNormalNurseRecord.nPrintIndicator == null ? (decimal?)null : (decimal?)(clsNormalNurseRecord.nPrintIndicator);
            entityNormalNurseRecord.Pulse = clsNormalNurseRecord.strPulse;
            entityNormalNurseRecord.Respire = clsNormalNurseRecord.strRespire;
            entityNormalNurseRecord.Sensory = clsNormalNurseRecord.strSensory;
            entityNormalNurseRecord.SkinDamaged = clsNormalNurseRecord.strSkinDamaged;
            entityNormalNurseRecord.Skin = clsNormalNurseRecord.strSkin;
            entityNormalNurseRecord.Temperature = clsNormalNurseRecord.strTemperature;
            entityNormalNurseRecord.PatientType = clsNormalNurseRecord.strPatientType;
            entityNormalNurseRecord.LimbsBody = clsNormalNurseRecord.strLimbsBody;
            entityNormalNurseRecord.SensoryDescription = clsNormalNurseRecord.strSensoryDescription;
            entityNormalNurseRecord.ExcretionDefecationDescp = clsNormalNurseRecord.strExcretionDefecationDescription;
            entityNormalNurseRecord.ExcretionUrineDescription = clsNormalNurseRecord.strExcretionUrineDescription;
            entityNormalNurseRecord.IntravenousInfusionBody = clsNormalNurseRecord.strIntravenousInfusionBody;
            entityNormalNurseRecord.DrainageTubeDescription = clsNormalNurseRecord.strDrainageTubeDescription;
            return entityNormalNurseRecord;
        }
        #endregion

        #region 删除一般护理记录
        /// <summary>
        /// 功能：删除一般护理记录
        /// 参数：
        /// strPatientId－病人ID号
        /// nVisitId－住院次数
        /// 返回：成功返回1,失败返回0
        /// </summary>
        /// <param name="strPatientId">病人ID号</param>
        /// <param name="nVisitId">住院次数</param>
        /// <returns>成功返回1,失败返回0</returns>
        public int DeleteNormalNurseRecord(string strPatientId, int nVisitId)
        {
            int nReturn = 0;
            try
            {
                //验证关键数据.
                if (clsValidate.NullValueOfValidate(strPatientId)) throw new CIHDDBInvalidParamExp("strPatientId");
                // Positional ? parameters carry the values, so the patient ID is never spliced
                // into the query text.
                string strHql = "from {0} where {1} =? and {2}=?";
                // The three placeholders receive the entity with alias T2 and the two key paths.
                // This gives "from NormalNurserecordSummary T2 where T2.Id.PatientId =? and
                // T2.Id.VisitId=?".
                strHql = IHDFormatSQL.FormatSQL(strHql, "NormalNurserecordSummary T2", "T2.Id.PatientId", "T2.Id.VisitId");
                // Values and NHibernate types are matched by position, so both arrays must stay in
                // the order of the placeholders. nVisitId is an int and needs no null check, and
                // the DAO's return value becomes the result.
                nReturn = clsDAO.Delete(strHql, new object[] { strPatientId, nVisitId }, new NHibernate.Type.IType[] { NHibernateUtil.String, NHibernateUtil.Int32 });

            }
            catch (Exception expTemp)
            {
                CIHDDBBase.AddLog(expTemp);
                throw new CIHDDBException(expTemp);
            }
            return nReturn;
        }
        #endregion
    }
}
