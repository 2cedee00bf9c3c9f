/*
 * Checks exam appointment requests, builds HQL strings from them and hands the queries to
 * ExamAppointsDAO, which does all the database work. Every public method wraps its body in the
 * same try/catch: any exception, including the CIHDDBInvalidParamExp thrown for bad arguments, is
 * logged by AddLog and rethrown wrapped in CIHDDBException. SetValidate must be called before
 * DeletePatExamAppoint or InsertPatExamAppoints, because both read examAppointsValidate. Single
 * values placed inside quoted HQL literals go through EscapeHql, while the exam number list filter
 * comes from IHDFormatSQL.FormatListSQL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    public class ExamAppointsRules : CIHDDBBase, IValidatenable<ExamAppointsValidate>
    {
        private ExamAppointsDAO examAppointsDAO;
        /// <summary>
        /// This stays null until SetValidate runs, and any method that uses it before then fails
        /// with a wrapped NullReferenceException.
        /// </summary>
        private ExamAppointsValidate examAppointsValidate;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_examItemDAO"></param>
        public ExamAppointsRules(ExamAppointsDAO _examItemDAO)
        {
            this.examAppointsDAO = _examItemDAO;
        }
        
        /// <summary>
        /// 设置校验对象
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(ExamAppointsValidate validateClass)
        {
            this.examAppointsValidate = validateClass;
        }

        /// <summary>
        /// 转义HQL字符串中的单引号
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string EscapeHql(string strValue)
        {
            // Doubles each single quote so the value stays inside its quoted literal; for example,
            // a'b becomes a''b. Null stays null, and string concatenation turns it into an empty
            // literal ''.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        
        /// <summary>
        ///  删除临时检查信息
        /// </summary>
        /// <param name="strExamNo"></param>
        /// <returns></returns>
        public int DeletePatExamAppoint(string strExamNo)
        {
            int nRetCode = 0;

            try
            {
                if (examAppointsValidate.NullValueOfValidate(strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                string strHql = "from ExamAppoints a where a.ExamNo='" + EscapeHql(strExamNo) + "'";
                // Load returns a non-generic IList, and the foreach casts each element to
                // ExamAppoints and deletes the records one by one through the DAO.
                IList lstExamAppoints = examAppointsDAO.Load(strHql);

                foreach (ExamAppoints examAppoint in lstExamAppoints)
                {
                    //删除检查项目临时记录
                    examAppointsDAO.Delete(examAppoint);
                }
                // Returns the number of records found and deleted, which is 0 when none match.
                nRetCode = lstExamAppoints == null ? 0 : lstExamAppoints.Count;
             
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }

            return nRetCode;
        }

        /// <summary>
        /// 插入检查预约信息
        /// </summary>
        /// <param name="clsPatExamMaster"></param>
        /// <returns></returns>
        public int InsertPatExamAppoints(IHDPatExamMaster clsPatExamMaster)
        {
            int nRetCode = 0;
            try
            {
                if (examAppointsValidate.NullValueOfValidate(clsPatExamMaster))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMaster");
                }

                if (examAppointsValidate.NullValueOfValidate(clsPatExamMaster.strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMaster.strExamNo");
                }

                //设置对象
                ExamAppoints examAppoints = new ExamAppoints();
                examAppoints.ExamNo = clsPatExamMaster.strExamNo;
                // Enum and integer values are converted to nullable decimal to fit the entity's
                // numeric columns, and a null source stays null.
                examAppoints.PriorityIndicator = (decimal?)clsPatExamMaster.ePriorityIndicator;
                examAppoints.LocalIdClass = clsPatExamMaster.chLocalIDClass.ToString();
                examAppoints.PatientLocalId = clsPatExamMaster.strPatientLocalID;
                examAppoints.PatientId = clsPatExamMaster.strPatientID;
                examAppoints.VisitId = (decimal?)clsPatExamMaster.nVisitID;
                // clsPatBasicInfo is read without a check, so a null there surfaces as a wrapped
                // NullReferenceException after the two validations above.
                examAppoints.Name = clsPatExamMaster.clsPatBasicInfo.strName;
                examAppoints.Sex = clsPatExamMaster.clsPatBasicInfo.strSex;
                examAppoints.Identity = clsPatExamMaster.clsPatBasicInfo.strIdentity;
                examAppoints.ChargeType = clsPatExamMaster.clsPatBasicInfo.strChargeType;
                examAppoints.DateOfBirth = clsPatExamMaster.clsPatBasicInfo.dtDateOfBirth;
                examAppoints.ExamClass = clsPatExamMaster.strExamClass;
                examAppoints.ExamSubClass = clsPatExamMaster.strExamSubClass;
                examAppoints.ExamReason = clsPatExamMaster.strExamReason;
                examAppoints.ClinSymp = clsPatExamMaster.strClinSymp;
                examAppoints.PhysSign = clsPatExamMaster.strPhysSign;
                examAppoints.RelevantLabTest = clsPatExamMaster.strRelevantLabTest;
                examAppoints.RelevantDiag = clsPatExamMaster.strRelevantDiag;
                examAppoints.ClinDiag = clsPatExamMaster.strClinDiag;
                // The enum is converted to a character by its numeric value, so a value of 49 is
                // stored as "1". A missing value stores null.
                examAppoints.ExamMode = clsPatExamMaster.eExamMode.HasValue ? ((char)clsPatExamMaster.eExamMode).ToString() : null;
                examAppoints.ExamGroup = clsPatExamMaster.strExamGroup;
                examAppoints.PerformedBy = clsPatExamMaster.strPerformedBy;
                examAppoints.PatientSource = clsPatExamMaster.ePatientSource.HasValue ? ((char)clsPatExamMaster.ePatientSource).ToString() : null;
                examAppoints.Facility = clsPatExamMaster.strFacility;
                examAppoints.ReqDateTime = clsPatExamMaster.dtReqDateTime;
                examAppoints.ReqDept = clsPatExamMaster.strReqDept;
                examAppoints.ReqPhysician = clsPatExamMaster.strReqPhysician;
                examAppoints.ReqMemo = clsPatExamMaster.strReqMemo;
                examAppoints.ScheduledDate = clsPatExamMaster.dtScheduledDate;
                examAppoints.Notice = clsPatExamMaster.strNotice;
                // Costs and charges are set only when present, so a null leaves the entity's own
                // default in place.
                if (clsPatExamMaster.dCosts != null) examAppoints.Costs = (decimal)clsPatExamMaster.dCosts.Value;
                if (clsPatExamMaster.dCharges != null) examAppoints.Charges = (decimal)clsPatExamMaster.dCharges.Value;
                examAppoints.VisitDate = clsPatExamMaster.dtVisitDate;
                examAppoints.VisitNo = (decimal?)clsPatExamMaster.nVisitNo;
                examAppoints.NamePhonetic = clsPatExamMaster.clsPatBasicInfo.strNamePhonetic;
                examAppoints.MailingAddress = clsPatExamMaster.clsPatBasicInfo.strMailingAddress;
                examAppoints.ZipCode = clsPatExamMaster.clsPatBasicInfo.strZipCode;
                examAppoints.PhoneNumber = clsPatExamMaster.clsPatBasicInfo.strPhoneNumberHome;

                //保存到数据库中
                examAppointsDAO.Save(examAppoints);
                // This is set only after Save returns, so 1 means the DAO call completed without
                // throwing.
                nRetCode = 1;
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRetCode;
        }

        /// <summary>
        /// 该检查有没有预约记录 有为1,没有为0
        /// </summary>
        /// <param name="strExamNo"></param>
        /// <returns></returns>
        public int ExistExamAppoint(string strExamNo)
        {
            int nRetCode = 0;
            // The query is built before the argument check. A null exam number is harmless here
            // because EscapeHql returns null, and the check below then rejects it.
            string strHql = "select count(*) from  ExamAppoints a where a.ExamNo='" + EscapeHql(strExamNo) + "'";
            try
            {
                if (string.IsNullOrEmpty(strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                // The DAO returns the count as a decimal. The result is the number of matching
                // rows, so it can exceed 1 when several appointments share the exam number.
                decimal dAppointCount = examAppointsDAO.ExistExamAppoint(strHql);

                nRetCode = Convert.ToInt32(dAppointCount);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRetCode;
        }

        /// <summary>
        /// 根据检查单号获取该检查的预约信息
        /// </summary>
        /// <param name="strExamNo"></param>
        /// <param name="clsExamAppoint"></param>
        /// <returns></returns>
        public int GetAppointInfoByExamNo(string strExamNo, ref IHDPatExamOrder clsExamAppoint)
        {
            int nRetCode = 0;
            try
            {
                if (strExamNo == null || strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }
                // The caller must pass an existing object for the DAO to fill in; a null is
                // rejected rather than created.
                if (clsExamAppoint == null)
                {
                    throw new CIHDDBInvalidParamExp("clsExamAppoint");
                }

                string strHql = "from ExamAppoints a where  a.ExamNo='" + EscapeHql(strExamNo) + "'";

                nRetCode = examAppointsDAO.GetAppointInfoByExamNo(strHql, ref clsExamAppoint);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRetCode;
        }

        /// <summary>
        /// 医生站：带检查项目的医生预约信息列表
        /// </summary>
        /// <param name="clsIHDMessageQry"></param>
        /// <param name="clsListMessageInfo"></param>
        public int SearchDoctorMessageInfoList(IHDMessageQry clsIHDMessageQry, ref IHDMessageInfoList clsListMessageInfo)
        {
            int nRetCode = 0;
            try
            {
                // clsIHDMessageQry itself is not checked, so a null query object fails here with a
                // wrapped NullReferenceException.
                if (clsIHDMessageQry.dtStartDate == null) throw new CIHDDBInvalidParamExp("clsIHDMessageQry.dtStartDate");
                if (clsIHDMessageQry.dtEndDate == null) throw new CIHDDBInvalidParamExp("clsIHDMessageQry.dtEndDate");
                if (clsIHDMessageQry.strstrDoctorName == null || clsIHDMessageQry.strstrDoctorName == string.Empty) throw new CIHDDBInvalidParamExp("clsIHDMessageQry.strstrDoctorName");
                if (clsIHDMessageQry.strPatientSource == null || clsIHDMessageQry.strPatientSource == string.Empty) throw new CIHDDBInvalidParamExp("clsIHDMessageQry.strPatientSource");
                // A null result list is created here, whereas GetExamAppointStatusList rejects
                // one.
                if (clsListMessageInfo == null) clsListMessageInfo = new IHDMessageInfoList();

                // Keeps only appointments that have a scheduled date and whose status is null, '1'
                // or '3'.
                string strHql = "from ExamAppoints a where a.ReqPhysician='" + EscapeHql(clsIHDMessageQry.strstrDoctorName) + "' and a.PatientSource='" + EscapeHql(clsIHDMessageQry.strPatientSource) + "' and (a.ScheduledDate is not null) and (a.Status is null or a.Status in ('1','3'))";
               
                //时间
                strHql += " and a.ReqDateTime>=to_date('" + clsIHDMessageQry.dtStartDate.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                // The window is half-open, with the start included and the end excluded, so a
                // request made exactly at the end time falls outside it. DATE_TIME_FORMAT must
                // produce text that matches the Oracle mask given to to_date.
                strHql += " and a.ReqDateTime<to_date('" + clsIHDMessageQry.dtEndDate.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";

                nRetCode = examAppointsDAO.SearchDoctorMessageInfoList(strHql, ref clsListMessageInfo);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRetCode;
        }

        /// <summary>
        /// 临床检查状态回填
        /// </summary>
        /// <param name="strExamNo"></param>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public int UpdateExamAppointsStatus(string strExamNo, string strStatus)
        {
            int nRetCode = 0;
            try
            {
                if (strExamNo == null || strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }
                // A null status becomes an empty literal through EscapeHql, so the column is set
                // to ''. The return value is the DAO's result for the update.
                string strHql = "update ExamAppoints a set a.Status='"+EscapeHql(strStatus)+"' where  a.ExamNo='" + EscapeHql(strExamNo) + "'";
                nRetCode = examAppointsDAO.UpdateExamAppointsStatus(strHql);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRetCode;
        }

        /// <summary>
        /// 查询检查预约表的检查状态
        /// </summary>
        /// <param name="clsListExamNo"></param>
        /// <param name="clsListExamResultStatusInfo"></param>
        /// <returns></returns>
        public int GetExamAppointStatusList(IHDExamNoList clsListExamNo, ref IHDExamResultStatusInfoList clsListExamResultStatusInfo)
        {
            int nRetCode = 0;
            try
            {
                // An empty list is rejected. A null list fails on Count and comes out as a wrapped
                // NullReferenceException.
                if (!(clsListExamNo.Count > 0)) throw new CIHDDBInvalidParamExp("clsListExamNo.Count");
                if (clsListExamResultStatusInfo == null) throw new CIHDDBInvalidParamExp("clsListExamResultStatusInfo");
                // 1=1 gives a complete where clause, so the fragment from FormatListSQL can be
                // appended to it.
                string strHql = "from ExamAppoints a where 1=1 ";
               //拼接 clsListExamNo 部分
                strHql += IHDFormatSQL.FormatListSQL("a.ExamNo",clsListExamNo);
                nRetCode = examAppointsDAO.GetExamAppointStatusList(strHql,ref clsListExamResultStatusInfo);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRetCode;
        }
    }
}
