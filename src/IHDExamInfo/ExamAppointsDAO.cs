/*
 * Provides NHibernate access to exam appointment records. It saves and deletes entities, runs HQL
 * queries built by the caller, answers a single-value existence query and performs a bulk status
 * update. GetAppointInfoByExamNo copies one ExamAppoints entity into the caller's IHDPatExamOrder.
 * SearchDoctorMessageInfoList and GetExamAppointStatusList turn each returned entity into a list
 * entry. Every method receives finished HQL text from its caller and uses the session held by the
 * base class.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;

using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
  /// <summary>
  /// ExamAppointsDAO
  /// </summary>
  public class ExamAppointsDAO : BaseDAO
  {
    public ExamAppointsDAO(ISession session): base(session)
    {
    }

    //保存
    public void Save(ModelMapping.ExamAppoints item)
    {
      session.Save(item);
      // Flush sends the insert to the database immediately instead of waiting for the session's
      // next flush.
      session.Flush();
    }

    //删除
    public void Delete(ModelMapping.ExamAppoints item)
    {
      session.Delete(item);
      // Flushed at once, as in Save, so the delete reaches the database before the method returns.
      session.Flush();
    }

    //获取检查预约信息
    public IList Load(string strHSql)
    {
        IList itList;
        // Returns the query results without conversion; the element type depends on what the HQL
        // selects.
        itList = session.CreateQuery(strHSql).List();
        return itList;
    }

    //获取检查预约信息
    public int GetAppointInfoByExamNo(string strHSql,ref IHDPatExamOrder clsExamAppoint)
    {
        int returnValue = 0;
        ExamAppoints clsExamAppoints;

        IList Appoint;
        Appoint = session.CreateQuery(strHSql).List();

        // Only the first row is used, so the HQL should select ExamAppoints entities and narrow
        // the result to one exam number. With no rows the caller's object is left unchanged and 0
        // is returned.
        if (Appoint != null && Appoint.Count > 0)
        {
            clsExamAppoints = Appoint[0] as ExamAppoints;
            // Fields are written into the object the caller passed, so clsExamAppoint must not be
            // null; no new instance is created.
            clsExamAppoint.strExamNo = clsExamAppoints.ExamNo;
            // The priority indicator is converted through an integer to become an
            // IHDEnumPatExamAppoPriIndi. Exam mode and patient source below are converted through
            // a character instead.
            clsExamAppoint.ePriorityIndicator = (IHDEnumPatExamAppoPriIndi?)DataTransactionMethod.GetEnumValue<IHDEnumPatExamAppoPriIndi>(DataTransactionMethod.GetIntValue(clsExamAppoints.PriorityIndicator));
            clsExamAppoint.chLocalIDClass = DataTransactionMethod.GetCharValue(clsExamAppoints.LocalIdClass);
            clsExamAppoint.strPatientLocalID = clsExamAppoints.PatientLocalId;
            clsExamAppoint.strPatientID = clsExamAppoints.PatientId;
            // The explicit nullable cast keeps a missing visit ID as null rather than a default
            // number. Costs, Charges and VisitNo are handled the same way.
            clsExamAppoint.nVisitID = (clsExamAppoints.VisitId == null ? null : (int ?)clsExamAppoints.VisitId);
            clsExamAppoint.strName = clsExamAppoints.Name;
            clsExamAppoint.strNamePhonetic = clsExamAppoints.NamePhonetic;
            clsExamAppoint.strSex = clsExamAppoints.Sex;
            clsExamAppoint.dtDateOfBirth = clsExamAppoints.DateOfBirth;
            clsExamAppoint.strBirthPlace = clsExamAppoints.BirthPlace;
            clsExamAppoint.strIdentity = clsExamAppoints.Identity;
            clsExamAppoint.strChargeType = clsExamAppoints.ChargeType;
            clsExamAppoint.strMailingAddress = clsExamAppoints.MailingAddress;
            clsExamAppoint.strZipCode = clsExamAppoints.ZipCode;
            clsExamAppoint.strPhoneNumber = clsExamAppoints.PhoneNumber;
            clsExamAppoint.strExamClass = clsExamAppoints.ExamClass;
            clsExamAppoint.strExamSubClass = clsExamAppoints.ExamSubClass;
            clsExamAppoint.strExamReason = clsExamAppoints.ExamReason;
            clsExamAppoint.strClinSymp = clsExamAppoints.ClinSymp;
            clsExamAppoint.strPhysSign = clsExamAppoints.PhysSign;
            clsExamAppoint.strRelevantLabTest = clsExamAppoints.RelevantLabTest;
            clsExamAppoint.strRelevantDiag = clsExamAppoints.RelevantDiag;
            clsExamAppoint.strClinDiag = clsExamAppoints.ClinDiag;
            clsExamAppoint.eExamMode = (IHDEnumExamMode?)DataTransactionMethod.GetEnumValue<IHDEnumExamMode>(DataTransactionMethod.GetCharValue(clsExamAppoints.ExamMode));
            clsExamAppoint.strExamGroup = clsExamAppoints.ExamGroup;
            clsExamAppoint.strPerformedBy = clsExamAppoints.PerformedBy;
            clsExamAppoint.ePatientSource = (IHDEnumPatientSource?)DataTransactionMethod.GetEnumValue<IHDEnumPatientSource>(DataTransactionMethod.GetCharValue(clsExamAppoints.PatientSource));
            clsExamAppoint.strFacility = clsExamAppoints.Facility;
            clsExamAppoint.dtReqDateTime = clsExamAppoints.ReqDateTime;
            clsExamAppoint.strReqDept = clsExamAppoints.ReqDept;
            clsExamAppoint.strReqPhysician = clsExamAppoints.ReqPhysician;
            clsExamAppoint.strReqMemo = clsExamAppoints.ReqMemo;
            clsExamAppoint.dtScheduledDate = clsExamAppoints.ScheduledDate;
            clsExamAppoint.strNotice = clsExamAppoints.Notice;
            clsExamAppoint.dCosts = (clsExamAppoints.Costs == null ? null : (double ?)clsExamAppoints.Costs);
            clsExamAppoint.dCharges = (clsExamAppoints.Charges == null ? null : (double ?)clsExamAppoints.Charges);
            clsExamAppoint.dtVisitDate = clsExamAppoints.VisitDate;
            clsExamAppoint.nVisitNo = (clsExamAppoints.VisitNo == null ? null : (int ?)clsExamAppoints.VisitNo);

            returnValue = 1;
        }

        return returnValue;
    }

    //Exists 获取
    public decimal ExistExamAppoint(string strHSql)
    {
        object objResult;

        // UniqueResult expects at most one result, such as an aggregate value; NHibernate throws
        // when the query returns more than one. TakeUniqueResultTransfer then converts the value
        // to decimal.
        objResult = session.CreateQuery(strHSql).UniqueResult();

        return DataTransactionMethod.TakeUniqueResultTransfer<decimal>(objResult);
    }

    public int SearchDoctorMessageInfoList(string strHSql,ref IHDMessageInfoList clsListMessageInfo)
    {
        int returnValue = 0;

        IList examInfo = session.CreateQuery(strHSql).List();

        // The list is cleared before conversion, so a null result returns 0 with an empty list. If
        // the query itself throws, the list keeps its old entries.
        clsListMessageInfo.Clear();

        if (examInfo != null)
        {
            IHDMessageInfo clsMessageInfo;
            ExamAppoints examAppoints;
            foreach (object obj in examInfo)
            {
                clsMessageInfo = new IHDMessageInfo();
                examAppoints = obj as ExamAppoints;

                // Each message entry receives only the exam number, patient ID, scheduled date,
                // exam class and subclass, patient name and status.
                clsMessageInfo.strExamNo = examAppoints.ExamNo;
                clsMessageInfo.strPatientId = examAppoints.PatientId;
                clsMessageInfo.dtScheduledDate = examAppoints.ScheduledDate;
                clsMessageInfo.strExamClass = examAppoints.ExamClass;
                clsMessageInfo.strExamSubClass = examAppoints.ExamSubClass;
                clsMessageInfo.strPatientName = examAppoints.Name;
                clsMessageInfo.strStatus = examAppoints.Status;

                clsListMessageInfo.Add(clsMessageInfo);
            }
            returnValue = clsListMessageInfo.Count;
        }

        return returnValue;
    }

    /// <summary>
    ///  根据条件更新检查预约记录状态
    /// </summary>
    /// <param name="strHSql"> HQL查询语句，根据检查申请单更新检查记录状态</param>
    /// <returns></returns>
    public int UpdateExamAppointsStatus(string strHSql)
    {
        IQuery query;

        query = session.CreateQuery(strHSql);
        // ExecuteUpdate runs the HQL as a bulk statement and returns the number of rows affected.
        return query.ExecuteUpdate();
    }

    //查询符合查询条件的检查预约记录，返回记录数
    public int GetExamAppointStatusList(string strHSql, ref IHDExamResultStatusInfoList clsListExamResultStatusInfo)
    {
        int returnValue = 0;

        IList examInfo = session.CreateQuery(strHSql).List();

        clsListExamResultStatusInfo.Clear();

        if (examInfo != null)
        {
            IHDExamResultStatusInfo clsExamResultInfo;
            ExamAppoints examAppoints;
            foreach (object obj in examInfo)
            {
                clsExamResultInfo = new IHDExamResultStatusInfo();
                // Every returned record is given the same fixed status,
                // OrderStatus_Execute_Canceled2, and only its exam number is copied. No status
                // column of the row is read.
                clsExamResultInfo.eResultStatus = IHDEnumResultStatus.OrderStatus_Execute_Canceled2;
                examAppoints = obj as ExamAppoints;
                clsExamResultInfo.strExamNo = examAppoints.ExamNo;
                clsListExamResultStatusInfo.Add(clsExamResultInfo);
            }
            returnValue = clsListExamResultStatusInfo.Count;
        }

        return returnValue;
    }


  }
}
