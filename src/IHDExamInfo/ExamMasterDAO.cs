/*
 * Reads and writes exam request rows (ExamMaster) through the NHibernate session held by BaseDAO.
 * Each query method takes a complete HQL string built by the caller. Save and Update flush at
 * once, and the three Update...ByExamNo methods run bulk HQL through ExecuteUpdate and return the
 * affected row count. GetPatExamMaster copies a queried ExamMaster into a caller-owned
 * IHDPatExamMaster, turning coded columns into nullable enums via DataTransactionMethod, and
 * GetExamResultStatusList turns projected rows into IHDExamResultStatusInfo entries. No method
 * here catches exceptions, so query errors reach the caller unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;
namespace DataDeal.IHDExamInfo
{
    public class ExamMasterDAO : BaseDAO
    {
        /// <summary>
        /// The given session is handed to BaseDAO and is the one every method below uses.
        /// </summary>
        public ExamMasterDAO(ISession session) : base(session) { }

        public void Save(ExamMaster item)
        {
            session.Save(item);
            // Flushing right after Save sends the INSERT during this call, so database errors
            // surface here rather than at a later commit.
            session.Flush();
        }

        public void Update(ExamMaster item)
        {
            session.Update(item);
            // Follows the same flush-at-once rule as Save, so the UPDATE is sent during this call.
            session.Flush();
        }

        /// <summary>
        /// 查询病人性别
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public string GetSexCode(string strHql)
        {
            // UniqueResult expects at most one row, and the object it returns is converted to a
            // string by TakeUniqueResultTransfer.
            object o = session.CreateQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<string>(o);
        }

        /// <summary>
        /// 查询病人检查预约表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsPatExamMaster"></param>
        /// <returns></returns>
        public int GetPatExamMaster(string strHql, ref IHDPatExamMaster clsPatExamMaster)
        {
            int result = 0;
            IList item = session.CreateQuery(strHql).List();
            // A null list returns 0 and leaves clsPatExamMaster untouched.
            if (item == null)
            {
                return result;
            }
            // Every row is copied onto the same target, so with several matches the last row's
            // values remain. An empty list still reaches result = 1 with nothing copied.
            foreach (ExamMaster list in item)
            {
                ExamMaster examMaster = (ExamMaster)list;

                clsPatExamMaster.strExamNo = examMaster.ExamNo;
                // Priority goes through GetIntValue before the enum lookup, while exam mode,
                // patient source and result status below go through GetCharValue. These columns
                // are therefore read as a number and as a character code respectively.
                clsPatExamMaster.ePriorityIndicator = (IHDEnumPatExamAppoPriIndi?)DataTransactionMethod.GetEnumValue<IHDEnumPatExamAppoPriIndi>(DataTransactionMethod.GetIntValue(examMaster.PriorityIndicator));
                clsPatExamMaster.chLocalIDClass = DataTransactionMethod.GetCharValue(examMaster.LocalIdClass);
                clsPatExamMaster.strPatientLocalID = examMaster.PatientLocalId;
                clsPatExamMaster.strPatientID = examMaster.PatientId;
                clsPatExamMaster.nVisitID = (int?)examMaster.VisitId;
                // clsPatBasicInfo must already exist on the target, because this method fills its
                // fields but does not create it.
                clsPatExamMaster.clsPatBasicInfo.strName = examMaster.Name;
                clsPatExamMaster.clsPatBasicInfo.strSex = examMaster.Sex;
                clsPatExamMaster.clsPatBasicInfo.strIdentity = examMaster.Identity;
                clsPatExamMaster.clsPatBasicInfo.strChargeType = examMaster.ChargeType;
                clsPatExamMaster.clsPatBasicInfo.dtDateOfBirth = examMaster.DateOfBirth;
                clsPatExamMaster.strExamClass = examMaster.ExamClass;
                clsPatExamMaster.strExamSubClass = examMaster.ExamSubClass;
                clsPatExamMaster.dtSpmRecvedDate = examMaster.SpmRecvedDate;
                clsPatExamMaster.strExamReason = examMaster.ExamReason;
                clsPatExamMaster.strClinSymp = examMaster.ClinSymp;
                clsPatExamMaster.strPhysSign = examMaster.PhysSign;
                clsPatExamMaster.strRelevantLabTest = examMaster.RelevantLabTest;
                clsPatExamMaster.strRelevantDiag = examMaster.RelevantDiag;
                clsPatExamMaster.strClinDiag = examMaster.ClinDiag;
                clsPatExamMaster.eExamMode = (IHDEnumExamMode?)DataTransactionMethod.GetEnumValue<IHDEnumExamMode>(DataTransactionMethod.GetCharValue(examMaster.ExamMode));
                clsPatExamMaster.strExamGroup = examMaster.ExamGroup;
                clsPatExamMaster.strDevice = examMaster.Device;
                clsPatExamMaster.strPerformedBy = examMaster.PerformedBy;
                clsPatExamMaster.ePatientSource = (IHDEnumPatientSource?)DataTransactionMethod.GetEnumValue<IHDEnumPatientSource>(DataTransactionMethod.GetCharValue(examMaster.PatientSource));
                clsPatExamMaster.strFacility = examMaster.Facility;
                clsPatExamMaster.dtReqDateTime = examMaster.ReqDateTime;
                clsPatExamMaster.strReqDept = examMaster.ReqDept;
                clsPatExamMaster.strReqPhysician = examMaster.ReqPhysician;
                clsPatExamMaster.strReqMemo = examMaster.ReqMemo;
                clsPatExamMaster.dtScheduledDate = examMaster.ScheduledDateTime;
                clsPatExamMaster.strNotice = examMaster.Notice;
                clsPatExamMaster.dtExamDateTime = examMaster.ExamDateTime;
                clsPatExamMaster.dtReportDateTime = examMaster.ReportDateTime;
                clsPatExamMaster.strTechnician = examMaster.Technician;
                clsPatExamMaster.strReporter = examMaster.Reporter;
                clsPatExamMaster.strVerifier = examMaster.Verifier;
                clsPatExamMaster.eResultStatus = (IHDEnumResultStatus?)DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(examMaster.ResultStatus));
                clsPatExamMaster.dCosts = (double?)examMaster.Costs;
                clsPatExamMaster.dCharges = (double?)examMaster.Charges;
                clsPatExamMaster.nChargeIndicator = (int?)examMaster.ChargeIndicator;
                clsPatExamMaster.dtVisitDate = examMaster.VisitDate;
                clsPatExamMaster.nVisitNo = (int?)examMaster.VisitNo;
                clsPatExamMaster.strErrorComment = examMaster.ErrorComment;
            }
            // A return of 1 means the query ran, not that a row was found.
            result = 1;
            return result;
        }

        /// <summary>
        /// 更新检查预约对象
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdateExamOrderStatusByExamNo(string strHql)
        {
            // ExecuteUpdate runs the HQL directly in the database and returns the number of rows
            // changed. Entities already loaded in this session are not refreshed by it, and no
            // Flush follows.
            NHibernate.IQuery query = session.CreateQuery(strHql);

            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 更新检查申请单状态
        /// </summary>
        /// <param name="strHql">查询SQL</param>
        /// <returns></returns>
        public int UpdateExamMasterByExamNo(string strHql)
        {
            // Uses the same bulk-update path as UpdateExamOrderStatusByExamNo, so the caller's HQL
            // alone decides which rows and columns change.
            NHibernate.IQuery query = session.CreateQuery(strHql);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 更新检查申请单生成的StudyUID
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <returns></returns>
        public int UpdateStudyUIDByExamNo(string strHql)
        {
            // Uses the same bulk-update path again, so the StudyUID value and the exam number must
            // both be written into the caller's HQL.
            NHibernate.IQuery query = session.CreateQuery(strHql);

            return query.ExecuteUpdate();
        }

        public int GetExamResultStatusList(string strHql, ref IHDExamResultStatusInfoList clsListExamResultStatusInfo)
        {
            int result = 0;
            // Each row is a projection list: index 0 is read as the exam number and index 1 as the
            // result status code, so the caller's HQL must select them in that order.
            IList<IList> item = session.CreateQuery(strHql).List<IList>();


            // The list is cleared before filling, so its earlier contents are dropped even when
            // the query returns no rows.
            clsListExamResultStatusInfo.Clear();
           
            if (item != null)
            {
                foreach (IList list in item)
                {
                    IHDExamResultStatusInfo clsObj = new IHDExamResultStatusInfo();
                    clsObj.eResultStatus = (IHDEnumResultStatus?)DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(list [1]));
                    clsObj.strExamNo = DataTransactionMethod.GetStrValue(list [0]);
                    clsListExamResultStatusInfo.Add(clsObj);
                }
                // The return value equals the number of entries added; for example, 3 projected
                // rows give 3.
                result = clsListExamResultStatusInfo.Count;
            }

            return result;
        }
    }
}
