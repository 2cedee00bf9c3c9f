/*
 * Turns the rows of a caller-built HQL query into a list of consultation-surgery entries. Each row
 * is an object array: element 0 is an OperationApply entity, and elements 1 and 2 hold the
 * department name and room name. For each row, the entity's fields and both names are copied onto
 * a new IHDFZOperationApply, which is appended to the caller's list after that list is cleared.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 主持科室会诊手术实施情况的数据操作类
    /// </summary>
    public class IHDFZOperationApplyListDAO : BaseDAO, IIHDFZOperationApplyListDAO
    {
        public IHDFZOperationApplyListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 主持科室会诊手术实施情况一览
        /// </summary>
        /// <param name="strHql">查询语句: 手术申请单实体, 手术科室名称, 手术室名称</param>
        /// <param name="clsListFZOperationApply">主持科室会诊手术实施情况列表</param>
        /// <returns>列表记录数</returns>
        public int GetOperationApply(string strHql, ref IHDFZOperationApplyList clsListFZOperationApply)
        {
            int nReturn = 0;
            // Clearing first leaves only this query's results in the ref list. An empty result
            // leaves the list empty and returns 0.
            clsListFZOperationApply.Clear();
            IList list = session.CreateQuery(strHql).List();
            // Every row is cast to object[]. A query that selects a single item returns bare
            // values instead of arrays, and the cast throws InvalidCastException.
            foreach (object[] objs in list)
            {
                // This is a direct cast, so the select list must put the OperationApply entity
                // first, then the department name, then the room name.
                OperationApply entity = (OperationApply)objs[0];
                IHDFZOperationApply clsFZOperationApply = new IHDFZOperationApply();
                clsFZOperationApply.strPatientID = entity.Id.PatientId;
                // Numeric key, age, bed and operation number fields go through GetIntValue. String
                // and date fields are copied from the entity unchanged.
                clsFZOperationApply.nVisitID = DataTransactionMethod.GetIntValue(entity.Id.VisitId);
                clsFZOperationApply.nScheduleID = DataTransactionMethod.GetIntValue(entity.Id.ScheduleId);
                clsFZOperationApply.nAge = DataTransactionMethod.GetIntValue(entity.Age);
                clsFZOperationApply.strAnesthesiaMethod = entity.AnesthesiaMethod;
                clsFZOperationApply.nBedNo = DataTransactionMethod.GetIntValue(entity.BedNo);
                clsFZOperationApply.strDeptStayed = entity.DeptStayed;
                clsFZOperationApply.strDiagnosis = entity.Diagnosis;
                clsFZOperationApply.strDoctorInCharge = entity.DoctorInCharge;
                clsFZOperationApply.strEnteredBy = entity.EnteredBy;
                clsFZOperationApply.strFirstAssistant = entity.FirstAssistant;
                clsFZOperationApply.strFourthAssistant = entity.FouthAssistant;
                clsFZOperationApply.strInfectStation = entity.InfectStation;
                clsFZOperationApply.strName = entity.Name;
                clsFZOperationApply.strNotesOnOperation = entity.NotesOnOperation;
                clsFZOperationApply.strOperatingDept = entity.OperatingDept;
                clsFZOperationApply.strOperatingRoom = entity.OperatingRoom;
                clsFZOperationApply.nOperationNo = DataTransactionMethod.GetIntValue(entity.OperationNo);
                clsFZOperationApply.strOperationScale = entity.OperationScale;
                clsFZOperationApply.strOperation = entity.Operation;
                clsFZOperationApply.dtReqDateTime = entity.ReqDateTime;
                clsFZOperationApply.dtScheduleDateTime = entity.ScheduledDateTime;
                clsFZOperationApply.strSecondAssistant = entity.SecondAssistant;
                clsFZOperationApply.strSex = entity.Sex;
                clsFZOperationApply.strSurgeon = entity.Surgeon;
                clsFZOperationApply.strThirdAssistant = entity.ThirdAssistant;
                clsFZOperationApply.strXH = entity.Xh;
                // The two names come from the projection, not from the entity, and are converted
                // with GetStrValue.
                clsFZOperationApply.strOperationDeptName = DataTransactionMethod.GetStrValue(objs[1]);
                clsFZOperationApply.strOperationRoomName = DataTransactionMethod.GetStrValue(objs[2]);
                clsListFZOperationApply.Add(clsFZOperationApply);
            }
            // The returned count is the list size after filling, which equals the number of query
            // rows.
            nReturn = clsListFZOperationApply.Count;
            return nReturn;
        }
    }
}
