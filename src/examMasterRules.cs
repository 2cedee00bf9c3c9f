/*
 * Business layer for the exam request master table. It copies IHDPatExamMaster objects into
 * ExamMaster row mappings for insert and update, and builds query strings for status, report,
 * schedule and lookup work that the injected ExamMasterDAO runs. The DAO arrives through the
 * constructor and the validator through SetValidate, so SetValidate must run before any method
 * that checks input through the validator. String values placed into queries pass through
 * EscapeSql first. Each method that calls the DAO, except GetSexCode, logs any exception through
 * AddLog and rethrows it wrapped in CIHDDBException, including its own invalid-parameter
 * exceptions.
 */
using System;
using System.Windows.Forms;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal
{
    namespace IHDExamInfo
    {
        /// <summary>
        /// 检查申请单主信息表
        /// </summary>
        public class ExamMasterRules : CIHDDBBase, IValidatenable<ExamMasterValidate>
        {
            /// <summary>
            /// 检查申请单主信息表数据访问对象
            /// </summary>
            private ExamMasterDAO examMasterDAO;
            /// <summary>
            /// 数据校验
            /// </summary>
            private ExamMasterValidate examMasterValidate;
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="_examItemDAO">检查申请单主信息表数据访问对象</param>
            public ExamMasterRules(ExamMasterDAO _examItemDAO)
            {
                // Stored without a null check; every data method dereferences it, so a null DAO
                // only shows up on first use.
                examMasterDAO = _examItemDAO;
            }
            /// <summary>
            /// 设置检查申请主信息表数据校验类
            /// </summary>
            /// <param name="validateClass">数据校验类</param>
            public void SetValidate(ExamMasterValidate validateClass)
            {
                // Replaces any earlier validator. Until this runs the field is null, and methods
                // that call NullValueOfValidate fail with a NullReferenceException, which they log
                // and wrap in CIHDDBException.
                examMasterValidate = validateClass;
            }
            /// <summary>
            /// 插入检查申请主信息数据
            /// </summary>
            /// <param name="clsPatExamMaster">检查信息数据</param>
            /// <returns>操作成功标识，1为成功</returns>
            public int InsertPatExamMaster(IHDPatExamMaster clsPatExamMaster)
            {
                // Stays 0 only until Save returns; every failure path throws, so callers see
                // either 1 or a CIHDDBException.
                int flag = 0;
                try
                {
                    // The object check comes before the ExamNo check, since reading strExamNo from
                    // a null object would throw before the validator could report it.
                    if (examMasterValidate.NullValueOfValidate(clsPatExamMaster))
                        throw new CIHDDBInvalidParamExp("clsPatExamMaster");
                    // ExamNo is the key the update methods match rows on, so a record the
                    // validator reports as having none is refused here.
                    if (examMasterValidate.NullValueOfValidate(clsPatExamMaster.strExamNo))
                        throw new CIHDDBInvalidParamExp("clsPatExamMaster.strExamNo");

                    //检查申请主信息数据数据表映射类
                    //数据类型转换
                    ModelMapping.ExamMaster examMaster = new ModelMapping.ExamMaster();
                    examMaster.ExamNo = clsPatExamMaster.strExamNo;
                    // Nullable numeric and enum fields keep null as null; a present value is cast
                    // to decimal because the mapping stores these columns as decimal?.
                    examMaster.PriorityIndicator = (clsPatExamMaster.ePriorityIndicator == null ? null : (decimal?)clsPatExamMaster.ePriorityIndicator);
                    examMaster.LocalIdClass = DataTransactionMethod.GetStrValue(clsPatExamMaster.chLocalIDClass);
                    examMaster.PatientLocalId = clsPatExamMaster.strPatientLocalID;
                    examMaster.PatientId = clsPatExamMaster.strPatientID;
                    examMaster.VisitId = (clsPatExamMaster.nVisitID == null ? null : (decimal?)clsPatExamMaster.nVisitID);
                    // clsPatBasicInfo is dereferenced without a check, so an exam object without
                    // basic patient info throws here and reaches the caller as a wrapped
                    // exception.
                    examMaster.Name = clsPatExamMaster.clsPatBasicInfo.strName;
                    examMaster.Sex = clsPatExamMaster.clsPatBasicInfo.strSex;
                    examMaster.Identity = clsPatExamMaster.clsPatBasicInfo.strIdentity;
                    examMaster.ChargeType = clsPatExamMaster.clsPatBasicInfo.strChargeType;
                    examMaster.DateOfBirth = clsPatExamMaster.clsPatBasicInfo.dtDateOfBirth;
                    examMaster.ExamClass = clsPatExamMaster.strExamClass;
                    examMaster.ExamSubClass = clsPatExamMaster.strExamSubClass;
                    examMaster.SpmRecvedDate = clsPatExamMaster.dtSpmRecvedDate;
                    examMaster.ExamReason = clsPatExamMaster.strExamReason;
                    examMaster.ClinSymp = clsPatExamMaster.strClinSymp;
                    examMaster.PhysSign = clsPatExamMaster.strPhysSign;
                    examMaster.RelevantLabTest = clsPatExamMaster.strRelevantLabTest;
                    examMaster.RelevantDiag = clsPatExamMaster.strRelevantDiag;
                    examMaster.ClinDiag = clsPatExamMaster.strClinDiag;
                    // Enum fields are cast to char? so each is stored as its one-character code,
                    // which GetStrValue turns into a string.
                    examMaster.ExamMode = DataTransactionMethod.GetStrValue((char?)clsPatExamMaster.eExamMode);
                    examMaster.ExamGroup = clsPatExamMaster.strExamGroup;
                    examMaster.Device = clsPatExamMaster.strDevice;
                    examMaster.PerformedBy = clsPatExamMaster.strPerformedBy;
                    examMaster.PatientSource = DataTransactionMethod.GetStrValue((char?)clsPatExamMaster.ePatientSource);
                    examMaster.Facility = clsPatExamMaster.strFacility;
                    examMaster.ReqDateTime = clsPatExamMaster.dtReqDateTime;
                    examMaster.ReqDept = clsPatExamMaster.strReqDept;
                    examMaster.ReqPhysician = clsPatExamMaster.strReqPhysician;
                    examMaster.ReqMemo = clsPatExamMaster.strReqMemo;
                    examMaster.ScheduledDateTime = clsPatExamMaster.dtScheduledDate;
                    examMaster.Notice = clsPatExamMaster.strNotice;
                    examMaster.ExamDateTime = clsPatExamMaster.dtExamDateTime;
                    examMaster.ReportDateTime = clsPatExamMaster.dtReportDateTime;
                    examMaster.Technician = clsPatExamMaster.strTechnician;
                    examMaster.Reporter = clsPatExamMaster.strReporter;
                    examMaster.Verifier = clsPatExamMaster.strVerifier;
                    examMaster.ResultStatus = DataTransactionMethod.GetStrValue((char?)clsPatExamMaster.eResultStatus);
                    examMaster.Costs = (clsPatExamMaster.dCosts == null ? null : (decimal?)clsPatExamMaster.dCosts);
                    examMaster.Charges = (clsPatExamMaster.dCharges == null ? null : (decimal?)clsPatExamMaster.dCharges);
                    examMaster.ChargeIndicator = (clsPatExamMaster.nChargeIndicator == null ? null : (decimal?)clsPatExamMaster.nChargeIndicator);
                    examMaster.VisitDate = clsPatExamMaster.dtVisitDate;
                    examMaster.VisitNo = (clsPatExamMaster.nVisitNo == null ? null : (decimal?)clsPatExamMaster.nVisitNo);
                    examMaster.ErrorComment = clsPatExamMaster.strErrorComment;
                    examMaster.TreatProcess = clsPatExamMaster.strTreatProcess;
                    // Save receives a freshly built object, so nothing already in the database is
                    // merged; every column takes the value copied above.
                    examMasterDAO.Save(examMaster);
                    flag = 1;//插入成功
                }
                catch (Exception e)
                {
                    // Logging before wrapping keeps the original exception in the log; the wrapper
                    // is what callers catch, even for the invalid-parameter cases thrown above.
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }
            /// <summary>
            /// 更新检查申请主信息数据
            /// </summary>
            /// <param name="clsPatExamMaster">检查信息数据</param>
            /// <returns>操作标识</returns>
            public int UpdatePatExamMaster(IHDPatExamMaster clsPatExamMaster)
            {
                
                // Same 1-or-throw result as the insert method.
                int flag = 0;
                
                
                try
                {
                    // Same check order as the insert: the object first, then its ExamNo.
                    if (examMasterValidate.NullValueOfValidate(clsPatExamMaster))
                        throw new CIHDDBInvalidParamExp("clsPatExamMaster");
                    if (examMasterValidate.NullValueOfValidate(clsPatExamMaster.strExamNo))
                        throw new CIHDDBInvalidParamExp("clsPatExamMaster.strExamNo");
                    //检查申请主信息数据数据表映射类
                    //数据类型转换
                    ModelMapping.ExamMaster examMaster = new ModelMapping.ExamMaster();
                    examMaster.PriorityIndicator = (clsPatExamMaster.ePriorityIndicator == null ? null : (decimal?)clsPatExamMaster.ePriorityIndicator);
                    examMaster.LocalIdClass = clsPatExamMaster.chLocalIDClass.ToString();
                    examMaster.PatientLocalId = clsPatExamMaster.strPatientLocalID;
                    examMaster.PatientId = clsPatExamMaster.strPatientID;
                    examMaster.VisitId = (clsPatExamMaster.nVisitID == null ? null : (decimal?)clsPatExamMaster.nVisitID);
                    examMaster.Name = clsPatExamMaster.clsPatBasicInfo.strName;
                    examMaster.Sex = clsPatExamMaster.clsPatBasicInfo.strSex;
                    examMaster.Identity = clsPatExamMaster.clsPatBasicInfo.strIdentity;
                    examMaster.ChargeType = clsPatExamMaster.clsPatBasicInfo.strChargeType;
                    examMaster.DateOfBirth = clsPatExamMaster.clsPatBasicInfo.dtDateOfBirth;
                    examMaster.ExamClass = clsPatExamMaster.strExamClass;
                    examMaster.ExamSubClass = clsPatExamMaster.strExamSubClass;
                    examMaster.SpmRecvedDate = clsPatExamMaster.dtSpmRecvedDate;
                    examMaster.ExamReason = clsPatExamMaster.strExamReason;
                    examMaster.ClinSymp = clsPatExamMaster.strClinSymp;
                    examMaster.PhysSign = clsPatExamMaster.strPhysSign;
                    examMaster.RelevantLabTest = clsPatExamMaster.strRelevantLabTest;
                    examMaster.RelevantDiag = clsPatExamMaster.strRelevantDiag;
                    examMaster.ClinDiag = clsPatExamMaster.strClinDiag;
                    // Unlike the insert, ToString is used here; a null nullable char gives an
                    // empty string, a present one its one-character code.
                    examMaster.ExamMode = ((char?)clsPatExamMaster.eExamMode).ToString();
                    examMaster.ExamGroup = clsPatExamMaster.strExamGroup;
                    examMaster.Device = clsPatExamMaster.strDevice;
                    examMaster.PerformedBy = clsPatExamMaster.strPerformedBy;
                    examMaster.PatientSource = ((char?)clsPatExamMaster.ePatientSource).ToString();
                    examMaster.Facility = clsPatExamMaster.strFacility;
                    examMaster.ReqDateTime = clsPatExamMaster.dtReqDateTime;
                    examMaster.ReqDept = clsPatExamMaster.strReqDept;
                    examMaster.ReqPhysician = clsPatExamMaster.strReqPhysician;
                    examMaster.ReqMemo = clsPatExamMaster.strReqMemo;
                    examMaster.ScheduledDateTime = clsPatExamMaster.dtScheduledDate;
                    examMaster.Notice = clsPatExamMaster.strNotice;
                    examMaster.ExamDateTime = clsPatExamMaster.dtExamDateTime;
                    examMaster.ReportDateTime = clsPatExamMaster.dtReportDateTime;
                    examMaster.Technician = clsPatExamMaster.strTechnician;
                    examMaster.Reporter = clsPatExamMaster.strReporter;
                    examMaster.Verifier = clsPatExamMaster.strVerifier;
                    examMaster.ResultStatus = ((char?)clsPatExamMaster.eResultStatus).ToString();
                    // Costs and Charges are copied only when present and non-zero; a cost of 0.0,
                    // for instance, leaves examMaster.Costs at the value a new ExamMaster starts
                    // with rather than writing 0.
                    if (clsPatExamMaster.dCosts != null && clsPatExamMaster.dCosts != 0.0 && clsPatExamMaster.dCosts != null)
                    {
                        examMaster.Costs = (decimal?)clsPatExamMaster.dCosts.Value;
                    }
                    if (clsPatExamMaster.dCharges != null && clsPatExamMaster.dCharges != 0.0 && clsPatExamMaster.dCharges != null)
                    {
                        examMaster.Charges = (decimal?)clsPatExamMaster.dCharges.Value;
                    }
                    examMaster.ChargeIndicator = (clsPatExamMaster.nChargeIndicator == null ? null : (decimal?)clsPatExamMaster.nChargeIndicator);
                    examMaster.VisitDate = clsPatExamMaster.dtVisitDate;
                    examMaster.VisitNo = (clsPatExamMaster.nVisitNo == null ? null : (decimal?)clsPatExamMaster.nVisitNo);
                    // TreatProcess is not copied in this mapping, unlike the insert, so the object
                    // passed to Update carries no value for it.
                    examMaster.ErrorComment = clsPatExamMaster.strErrorComment;
                    examMaster.ExamNo = clsPatExamMaster.strExamNo;
                    //检查申请主信息数据访问对象根据检查号更新检查申请主信息表数据
                    examMasterDAO.Update(examMaster);
                    // Update's outcome is not inspected, so 1 means only that no exception
                    // occurred, not that a row matched.
                    flag = 1;
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

            /// <summary>
            /// Sets result status and notice, plus the scheduled time when one is given, on the row
            /// whose ExamNo equals strOrderNo, and returns the count the DAO reports. The status
            /// arrives as a string and is written as given.
            /// </summary>
            public int UpdatePatExamMaster(string strOrderNo,string strNotice,string eResultStatus,string dtScheduledDate)
            {
                int flag = 0;
                try
                {
                    // Uses the validator, so SetValidate must have run; the other status updaters
                    // below check for null or empty themselves.
                    if (examMasterValidate.NullValueOfValidate(strOrderNo))
                        throw new CIHDDBInvalidParamExp("strOrderNo");
                    string strSQLCommand = "";
                    // A null dtScheduledDate leaves ScheduledDateTime untouched; any non-null
                    // string, even an empty one, goes to TO_DATE and must match the year-month-day
                    // 24-hour time pattern, or the database call fails and is wrapped.
                    if (dtScheduledDate!=null)
                    {
                         // Each value is quote-doubled by EscapeSql, so a notice such as it's
                         // becomes it''s inside the quoted literal.
                         strSQLCommand = "update ExamMaster a set a.ResultStatus='" + EscapeSql(eResultStatus) + "', a.Notice='" + EscapeSql(strNotice)
                            + "', a.ScheduledDateTime=TO_DATE('" + EscapeSql(dtScheduledDate) + "','yyyy-MM-dd hh24:mi:ss') where a.ExamNo='" + EscapeSql(strOrderNo) + "'";
                    }
                    else
                    {
                         strSQLCommand = "update ExamMaster a set a.ResultStatus='" + EscapeSql(eResultStatus)
                            + "',a.Notice='" + EscapeSql(strNotice) + "' where a.ExamNo='" + EscapeSql(strOrderNo) + "'";
                    }
                    //检查申请主信息数据访问对象根据检查号更新检查申请主信息表数据，返回更新的信息量
                    flag = examMasterDAO.UpdateExamOrderStatusByExamNo(strSQLCommand);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

          

            /// <summary>
            /// Loads one exam master by ExamNo into clsPatExamMaster, fills chSexCode from the sex
            /// dictionary and returns the DAO's flag. If the validator reports the argument as
            /// null, a new object is created and the caller receives it through ref.
            /// </summary>
            public int GetPatExamMaster(string strExamNo, ref IHDPatExamMaster clsPatExamMaster)
            {
                int flag = 0;
                try
                {
                    if (examMasterValidate.NullValueOfValidate(strExamNo))
                        throw new CIHDDBInvalidParamExp("strExamNo");
                    if (examMasterValidate.NullValueOfValidate(clsPatExamMaster))
                        clsPatExamMaster = new IHDPatExamMaster();
                    string strSQLCommand = "from ExamMaster a where a.ExamNo='" + EscapeSql(strExamNo) + "'";
                    //检查申请主信息数据访问对象根据检查号查询检查申请主信息表数据，返回检查申请主信息数据对象
                    flag = examMasterDAO.GetPatExamMaster(strSQLCommand, ref clsPatExamMaster);
                    // The sex lookup runs after the DAO call, on whatever strSex the loaded record
                    // holds. char.Parse accepts only a one-character code, so a longer code throws
                    // FormatException, which is logged and wrapped like any other failure.
                    string strSexCode = GetSexCode(clsPatExamMaster.clsPatBasicInfo.strSex);
                    // An empty or missing code leaves chSexCode as the DAO left it.
                    if (!string.IsNullOrEmpty(strSexCode))
                        clsPatExamMaster.clsPatBasicInfo.chSexCode = (char?)char.Parse(strSexCode);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

            /// <summary>
            /// 根据性别名称查询性别代码
            /// </summary>
            /// <param name="sexName">性别名称</param>
            /// <returns>性别代码</returns>
            public string GetSexCode(string sexName)
            {
                // No try/catch here: failures reach a direct caller unwrapped, while inside
                // GetPatExamMaster they are wrapped there. A null sexName stays null after
                // EscapeSql and is concatenated as an empty string, so the query compares against
                // ''.
                string strSQLCommand = "select a.SexCode from SexDict a where a.SexName='" + EscapeSql(sexName) + "'";
                return examMasterDAO.GetSexCode(strSQLCommand);
            }

            /// <summary>
            /// Checks strExamNo for null or empty directly rather than through the validator, so it
            /// does not depend on SetValidate. The status is written as the enum value cast to one
            /// character.
            /// </summary>
            public int UpdateExamOrderStatusByExamNo(string strExamNo, IHDEnumResultStatus eResultStatus)
            {
                int flag = 0;
                try
                {
                    if (strExamNo == null || strExamNo == string.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("strExamNo");
                    }
                    string strSQLCommand = "update ExamMaster a set a.ResultStatus='" + (char)eResultStatus + "' where a.ExamNo='" + EscapeSql(strExamNo) + "'";
                    flag = examMasterDAO.UpdateExamOrderStatusByExamNo(strSQLCommand);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

            /// <summary>
            /// 根据检查号更新报告状态、报告人和报告时间
            /// </summary>
            /// <param name="strExamNo">检查号</param>
            /// <param name="strOperator">操作员</param>
            /// <param name="strUpdateTime">更新时间</param>
            /// <param name="strStatus">报告状态</param>
            /// <returns>更新的信息量</returns>
            public int UpdateExamMasterByExamNo(string strExamNo, string strOperator,string strUpdateTime,string strStatus)
            {
                int flag = 0;
                try
                {
                    if (strExamNo == null || strExamNo == string.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("strExamNo");
                    }
                    // strUpdateTime must match the TO_DATE pattern; the DAO's result is returned
                    // unchanged as the number of updated rows.
                    string strSQLCommand = "update ExamMaster a set a.ResultStatus='" + EscapeSql(strStatus) + "', a.Reporter='"
                        + EscapeSql(strOperator) + "', a.ReportDateTime=TO_DATE('" + EscapeSql(strUpdateTime) + "','yyyy-MM-dd hh24:mi:ss') where a.ExamNo='" + EscapeSql(strExamNo) + "'";
                    flag = examMasterDAO.UpdateExamMasterByExamNo(strSQLCommand);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

            /// <summary>
            /// Sets StudyUid to the literal value '1' on the row with the given ExamNo and returns
            /// the DAO's result; the empty-string check runs without the validator.
            /// </summary>
            public int UpdateStudyUIDByExamNo(string strExamNo)
            {
                int flag = 0;
                try
                {
                    if (strExamNo == null || strExamNo == string.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("strExamNo");
                    }
                    string strSQLCommand = "update ExamMaster a set a.StudyUid='1' where a.ExamNo='" + EscapeSql(strExamNo) + "'";
                    flag = examMasterDAO.UpdateStudyUIDByExamNo(strSQLCommand);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }


            /// <summary>
            /// Fetches ExamNo and ResultStatus for each listed exam number into the caller's list.
            /// An empty list is rejected; a null list fails on Count with a NullReferenceException,
            /// which is logged and wrapped the same way.
            /// </summary>
            public int GetExamResultStatusList(IHDExamNoList clsListExamNo, ref IHDExamResultStatusInfoList clsListExamResultStatusInfo)
            {
                int flag = 0;
                try
                {
                    if (clsListExamNo.Count <= 0)
                        throw new CIHDDBInvalidParamExp("clsListExamNo.Count");
                    // The result list must already exist; unlike GetPatExamMaster, no new one is
                    // created here.
                    if (clsListExamResultStatusInfo == null)
                        throw new CIHDDBInvalidParamExp("clsListExamResultStatusInfo");
                    // 1=1 is always true, so the rows are limited only by the condition
                    // FormatListSQL appends for the listed exam numbers.
                    string strSQLCommand = "select a.ExamNo,a.ResultStatus from ExamMaster a where 1=1 ";
                    strSQLCommand += IHDFormatSQL.FormatListSQL("a.ExamNo", clsListExamNo);
                    flag = examMasterDAO.GetExamResultStatusList(strSQLCommand, ref clsListExamResultStatusInfo);
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

            /// <summary>
            /// Overload for callers that already hold a mapped ExamMaster. It saves the object as
            /// is, with the same null checks and the same 1-or-throw result as the IHDPatExamMaster
            /// version.
            /// </summary>
            public int InsertPatExamMaster(ModelMapping.ExamMaster examMaster)
            {
                int flag = 0;
                try
                {
                    if (examMasterValidate.NullValueOfValidate(examMaster))
                        throw new CIHDDBInvalidParamExp("examMaster");
                    if (examMasterValidate.NullValueOfValidate(examMaster.ExamNo))
                        throw new CIHDDBInvalidParamExp("examMaster.ExamNo");

                    examMasterDAO.Save(examMaster);
                    flag = 1;//插入成功
                }
                catch (Exception e)
                {
                    AddLog(e);
                    throw new CIHDDBException(e);
                }
                return flag;
            }

            /// <summary>
            /// 转义查询语句中的字符串值
            /// </summary>
            /// <param name="value">字符串值</param>
            /// <returns>转义后的字符串</returns>
            private static string EscapeSql(string value)
            {
                // Doubles each single quote so a value stays inside its quoted literal, for
                // example a'b becomes a''b; null is returned as null.
                return value == null ? null : value.Replace("'", "''");
            }
        }
    }
}
