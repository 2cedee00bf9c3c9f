/*
 * Business rules for nursing record plans of seriously ill patients. Each method checks its input
 * with a validator, converts between the application model and the mapped entity, and hands the
 * work to the injected DAO. The validator must be set through SetValidate before searching,
 * inserting or updating. Delete and sequence fetch do not use it. Every failure is logged through
 * AddLog and rethrown wrapped in CIHDDBException, including the invalid-parameter exceptions
 * raised here. On success the methods return 1, a record count, or what the DAO reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDNurseTreat
{
    public class IllpatientNurserecordPlanRules: CIHDDBBase, IValidatenable<IllpatientNurserecordPlanValidate>
    {
        #region 私有变量

        /// <summary>
        /// Supplied by the constructor and used by every data method.
        /// </summary>
        private IllpatientNurserecordPlanDAO clsDAO;

        /// <summary>
        /// Stays null until SetValidate is called. Until then the validating methods fail with a
        /// wrapped exception.
        /// </summary>
        private IllpatientNurserecordPlanValidate clsValidate;

        #endregion 私有变量

        #region 公有方法

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDA0">从外面传入数据访问类</param>
        public IllpatientNurserecordPlanRules(IllpatientNurserecordPlanDAO classDA0)
        {
            // The DAO comes from the caller, so the session and its transaction belong to the
            // caller.
            this.clsDAO = classDA0;
        }

        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(IllpatientNurserecordPlanValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        #endregion 公有方法

        #region 私有方法

        /// <summary>
        /// Maps the application model onto a new mapped entity. The serial number must be present
        /// because .Value is taken. Nullable visit id and print indicator stay null or are widened
        /// to decimal, for example visit 3 becomes 3m. The char status becomes a string.
        /// </summary>
        private ModelMapping.IllpatientNurserecordPlan ConverIHDToEntity(IHDIllPatientNurseRecordPlan clsIllPatientNurseRecordPlan)
        {
            ModelMapping.IllpatientNurserecordPlan entity = new ModelMapping.IllpatientNurserecordPlan();
            entity.RecordTime = clsIllPatientNurseRecordPlan.dtRecordTime;
            entity.SerialNo = DataTransactionMethod.GetDecimalValue(clsIllPatientNurseRecordPlan.lSerialNo).Value;
            entity.VisitId = clsIllPatientNurseRecordPlan.nVisitId == null ? (decimal?)null : (decimal)clsIllPatientNurseRecordPlan.nVisitId.GetValueOrDefault();
            entity.AbstractCondition = clsIllPatientNurseRecordPlan.strAbstractCondition;
            entity.CareDiagnose = clsIllPatientNurseRecordPlan.strCareDiagnose;
            entity.CareMeasures = clsIllPatientNurseRecordPlan.strCareMeasures;
            entity.ChargeNurse = clsIllPatientNurseRecordPlan.strChargeNurse;
            entity.DiagnoseOpsname = clsIllPatientNurseRecordPlan.strDiagnoseOpsname;
            entity.HearNurse = clsIllPatientNurseRecordPlan.strHearNurse;
            entity.Makers = clsIllPatientNurseRecordPlan.strMakers;
            entity.ObservationsPoints = clsIllPatientNurseRecordPlan.strObservationsPoints;
            entity.PatientId = clsIllPatientNurseRecordPlan.strPatientId;
            entity.DbUser = clsIllPatientNurseRecordPlan.strDBUser;
            entity.Status = DataTransactionMethod.GetStrValue(clsIllPatientNurseRecordPlan.chStatus);
            entity.OtherTime = clsIllPatientNurseRecordPlan.dtOtherTime;
            entity.OtherUser = clsIllPatientNurseRecordPlan.strOtherUser;
            entity.SignTime = clsIllPatientNurseRecordPlan.dtSignTime;
            entity.PrintIndicator = clsIllPatientNurseRecordPlan.nPrintIndicator == null ? (decimal?)null : (decimal)clsIllPatientNurseRecordPlan.nPrintIndicator.GetValueOrDefault();
            return entity;
        }

        /// <summary>
        /// Reverse of the mapping above. Each field goes through a DataTransactionMethod getter, so
        /// the entity's decimals become long or int and the status string becomes a char.
        /// </summary>
        private IHDIllPatientNurseRecordPlan CoverEntityToIHD(ModelMapping.IllpatientNurserecordPlan entity)
        {
            IHDIllPatientNurseRecordPlan clsIllPatientNurseRecordPlan = new IHDIllPatientNurseRecordPlan()
            {
                dtRecordTime=DataTransactionMethod.GetDateTimeValue(entity.RecordTime),
                lSerialNo=DataTransactionMethod.GetLongValue(entity.SerialNo),
                nVisitId=DataTransactionMethod.GetIntValue(entity.VisitId),
                strAbstractCondition=DataTransactionMethod.GetStrValue(entity.AbstractCondition),
                strCareDiagnose=DataTransactionMethod.GetStrValue(entity.CareDiagnose),
                strCareMeasures=DataTransactionMethod.GetStrValue(entity.CareMeasures),
                strChargeNurse=DataTransactionMethod.GetStrValue(entity.ChargeNurse),
                strDiagnoseOpsname=DataTransactionMethod.GetStrValue(entity.DiagnoseOpsname),
                strHearNurse=DataTransactionMethod.GetStrValue(entity.HearNurse),
                strMakers=DataTransactionMethod.GetStrValue(entity.Makers),
                strObservationsPoints=DataTransactionMethod.GetStrValue(entity.ObservationsPoints),
                strPatientId=DataTransactionMethod.GetStrValue(entity.PatientId),
                strDBUser=DataTransactionMethod.GetStrValue(entity.DbUser),
                strOtherUser = DataTransactionMethod.GetStrValue(entity.OtherUser),
                chStatus=DataTransactionMethod.GetCharValue(entity.Status),
                dtOtherTime=DataTransactionMethod.GetDateTimeValue(entity.OtherTime),
                dtSignTime=DataTransactionMethod.GetDateTimeValue(entity.SignTime),
                nPrintIndicator=DataTransactionMethod.GetIntValue(entity.PrintIndicator)
            };
            return clsIllPatientNurseRecordPlan;
        }
        #endregion 私有方法
        #region 查询

        #region 查询护理记录

        /// <summary>
        /// 查询护理记录
        /// </summary>
        /// <param name="clsIllPatientNurseRecordPlanQry">护理记录参数类</param>
        /// <param name="clsListIllPatientNurseRecordPlan">护理记录集合类</param>
        /// <returns>成功返回大于0，不成功返回0</returns>
        public int SearchIllPatientNurseRecordPlan(IHDIllPatientNurseRecordPlanQry clsIllPatientNurseRecordPlanQry,ref IHDIllPatientNurseRecordPlanList clsListIllPatientNurseRecordPlan)
        {
            // The query object and the result list are both checked before anything else. An
            // invalid argument therefore leaves the caller's list unchanged.
            int iRet = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlanQry))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlanQry");
                }

                if (clsValidate.NullValueOfValidate(clsListIllPatientNurseRecordPlan))
                {
                    throw new CIHDDBInvalidParamExp("clsListIllPatientNurseRecordPlan");
                }

                // "where 1=1" lets each optional filter below be appended as " and ..." whatever
                // the number of filters present.
                string strHQL = "from {0} where 1=1";
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "IllpatientNurserecordPlan T1");
                if (!clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlanQry.strPatientId))
                {
                    strHQL=strHQL+IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.PatientId", clsIllPatientNurseRecordPlanQry.strPatientId);
                }

                if (!clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlanQry.nVisitId))
                {
                    // The visit id is joined into the text directly, so visit 2 adds a filter of
                    // the form T1.VisitId=2.
                    strHQL=strHQL+IHDFormatSQL.FormatSQL(" and {0}=" + clsIllPatientNurseRecordPlanQry.nVisitId, "T1.VisitId");
                }

                if (!clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlanQry.dtStartTime))
                {
                    // The start time is inclusive, and the text uses the Oracle function to_date.
                    // DATE_TIME_FORMAT comes from CIHDDBBase and must give text matching
                    // 'yyyy-MM-dd hh24:mi:ss'.
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsIllPatientNurseRecordPlanQry.dtStartTime.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.RecordTime");
                }

                if (!clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlanQry.dtEndTime))
                {
                    // The end time is exclusive. A start of 08:00 and an end of 12:00 match
                    // records from 08:00 up to but not including 12:00.
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsIllPatientNurseRecordPlanQry.dtEndTime.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.RecordTime");
                }

                // The list is cleared only after the query is built. If loading then fails, the
                // caller is left with an empty list.
                clsListIllPatientNurseRecordPlan.Clear();
                IList<ModelMapping.IllpatientNurserecordPlan> list = clsDAO.Load<ModelMapping.IllpatientNurserecordPlan>(strHQL);
                if (!clsValidate.NullValueOfValidate(list))
                {
                    foreach (ModelMapping.IllpatientNurserecordPlan entity in list)
                    {
                        IHDIllPatientNurseRecordPlan clsIHDIllPatientNurseRecordPlan = CoverEntityToIHD(entity);
                        clsListIllPatientNurseRecordPlan.Add(clsIHDIllPatientNurseRecordPlan);
                    }
                }

                // The count of converted records. It is 0 when nothing matches or the DAO returns
                // null.
                iRet = clsListIllPatientNurseRecordPlan.Count;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }

        #endregion 查询护理记录

        #endregion 查询

        #region 基本方法

        #region 插入护理记录信息

        /// <summary>
        /// 插入护理记录基本信息
        /// </summary>
        /// <param name="clsIllPatientNurseRecordPlan">护理记录类</param>
        /// <returns>成功返回大于0，不成功返回0</returns>
        public int InsertIllPatientNurseRecordPlan(IHDIllPatientNurseRecordPlan clsIllPatientNurseRecordPlan)
        {
            int iRet = 0;
            try
            {
                // Patient id and serial number are required. The serial number is needed because
                // the conversion takes its .Value.
                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlan))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlan");
                }

                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlan.strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlan.strPatientId");
                }

                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlan.lSerialNo))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlan.lSerialNo");
                }

                ModelMapping.IllpatientNurserecordPlan entity = ConverIHDToEntity(clsIllPatientNurseRecordPlan);
                // The new record is written through the DAO's Merge, not a plain save. Its serial
                // number should come from FetchNewIllPatientNurseRecordPlanID first.
                clsDAO.Merge(entity);
                // 1 means the DAO call returned without an exception. It is not a count of
                // affected rows.
                iRet = 1;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }
        #endregion

        #region 修改护理记录基本信息



        //修改护理记录基本信息
        public int UpdateIllPatientNurseRecordPlan(IHDIllPatientNurseRecordPlan clsIllPatientNurseRecordPlan)
        {
            int iRet = 0;
            try
            {

                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlan))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlan");
                }

                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlan.strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlan.strPatientId");
                }

                if (clsValidate.NullValueOfValidate(clsIllPatientNurseRecordPlan.lSerialNo))
                {
                    throw new CIHDDBInvalidParamExp("clsIllPatientNurseRecordPlan.lSerialNo");
                }

                // The fields are set again from the passed object after the conversion, so the
                // entity sent to the DAO carries the caller's current values.
                ModelMapping.IllpatientNurserecordPlan entity = ConverIHDToEntity(clsIllPatientNurseRecordPlan);
                entity.RecordTime = clsIllPatientNurseRecordPlan.dtRecordTime;
                entity.VisitId = clsIllPatientNurseRecordPlan.nVisitId == null ? (decimal?)null : (decimal)clsIllPatientNurseRecordPlan.nVisitId.GetValueOrDefault();
                entity.AbstractCondition = clsIllPatientNurseRecordPlan.strAbstractCondition;
                entity.CareDiagnose = clsIllPatientNurseRecordPlan.strCareDiagnose;
                entity.CareMeasures = clsIllPatientNurseRecordPlan.strCareMeasures;
                entity.ChargeNurse = clsIllPatientNurseRecordPlan.strChargeNurse;
                entity.DiagnoseOpsname = clsIllPatientNurseRecordPlan.strDiagnoseOpsname;
                entity.HearNurse = clsIllPatientNurseRecordPlan.strHearNurse;
                entity.Makers = clsIllPatientNurseRecordPlan.strMakers;
                entity.ObservationsPoints = clsIllPatientNurseRecordPlan.strObservationsPoints;
                entity.PatientId = clsIllPatientNurseRecordPlan.strPatientId;
                entity.DbUser = clsIllPatientNurseRecordPlan.strDBUser;
                entity.Status = DataTransactionMethod.GetStrValue(clsIllPatientNurseRecordPlan.chStatus);
                entity.OtherTime = clsIllPatientNurseRecordPlan.dtOtherTime;
                entity.OtherUser = clsIllPatientNurseRecordPlan.strOtherUser;
                entity.SignTime = clsIllPatientNurseRecordPlan.dtSignTime;
                entity.PrintIndicator = clsIllPatientNurseRecordPlan.nPrintIndicator == null ? (decimal?)null : (decimal)clsIllPatientNurseRecordPlan.nPrintIndicator.GetValueOrDefault();
                // Reached only after the check above has rejected a missing serial number.
                entity.SerialNo = clsIllPatientNurseRecordPlan.lSerialNo.Value;
                // 1 is returned whenever this call completes without throwing.
                clsDAO.Update(entity);
                iRet = 1;

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }

        #endregion

        #region 删除护理记录基本信息
        /// <summary>
        /// No validator is used here, so this method works before SetValidate has been called.
        /// </summary>
        public int DeleteIllPatientNurseRecordPlan(long lSerialNo)
        {
            int iRet = 0;
            try
            {
                // Selects the records whose serial number matches. The result is whatever
                // clsDAO.Delete returns for this query.
                string strHql = "from IllpatientNurserecordPlan T1 where T1.SerialNo =" + lSerialNo;
                iRet = clsDAO.Delete(strHql);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }

        #endregion

        #region 获取新的护理记录表序列值

        /// <summary>
        /// 获取新的护理记录表序列值
        /// </summary>
        /// <param name="lSerialNo">新的护理记录表序列值</param>
        /// <returns>成功返回大于0，不成功返回0</returns>
        public int FetchNewIllPatientNurseRecordPlanID(ref long lSerialNo)
        {
            // Sets lSerialNo through the ref parameter and returns 1. On failure lSerialNo keeps
            // its earlier value and a wrapped exception is thrown.
            int iRet = 0; 
            try
            {
                // Reads the next value of the Oracle sequence from dual. Each call uses up one
                // value, even if no record is ever inserted with it.
                object oValue = clsDAO.UniqueData("select ILLPATIENT_NUR_PLAN_SEQ.NEXTVAL from dual");
                // Convert.ToInt64 accepts the numeric object the DAO returns, for example 1057
                // becomes 1057L.
                lSerialNo = Convert.ToInt64(oValue);
                iRet = 1;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }
        #endregion

        #endregion
    }
}
