/*
 * Saves, updates and loads follow-up visit plans through an NHibernate session, copying fields
 * between IHDFollowupVisitPlan and the mapped FollowupVisit entity; ExecSql runs native SQL that
 * yields one value. Save and Update flush at once, so database errors surface inside the call, and
 * both report 1 whenever they return.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class FollowupVisitDAO : BaseDAO
    {
        public FollowupVisitDAO(ISession session)
            : base(session)
        {
        }
        /// <summary>
        /// 保存随访计划
        /// </summary>
        /// <param name="clsFollowupVisitPlan"></param>
        /// <returns></returns>
        public int Save(IHDFollowupVisitPlan clsFollowupVisitPlan)
        {
            int nRecord = 1;
            FollowupVisit FollowupVisitOfDAO = new FollowupVisit();
            FollowupVisitOfDAO.PlanNo = clsFollowupVisitPlan.strPlanNo;
            FollowupVisitOfDAO.PatientId = clsFollowupVisitPlan.strPatientId;
            // Convert.ToDecimal turns the plan's visit number into the entity's decimal column.
            FollowupVisitOfDAO.VisitNo = Convert.ToDecimal(clsFollowupVisitPlan.nVisitNo);
            FollowupVisitOfDAO.VisitDate = clsFollowupVisitPlan.dtVisitDateTime;
            FollowupVisitOfDAO.PlanSubject = clsFollowupVisitPlan.strPlanSubject;
            FollowupVisitOfDAO.DeptCode = clsFollowupVisitPlan.strDeptCode;
            FollowupVisitOfDAO.Doctor = clsFollowupVisitPlan.strDoctor;
            FollowupVisitOfDAO.EnterDate = clsFollowupVisitPlan.dtEnterDateTime;
            session.Save(FollowupVisitOfDAO);
            session.Flush();
            return nRecord;
        }
        /// <summary>
        /// 更新随访计划
        /// </summary>
        /// <param name="clsFollowupVisitPlan"></param>
        /// <returns></returns>
        public int Update(IHDFollowupVisitPlan clsFollowupVisitPlan)
        {
            int nRecord = 1;
            // Update builds a fresh entity rather than loading one, so every field listed here is
            // written from the plan, and NHibernate matches the row by the entity's identifier.
            FollowupVisit FollowupVisitOfDAO = new FollowupVisit();
            FollowupVisitOfDAO.PlanNo = clsFollowupVisitPlan.strPlanNo;
            FollowupVisitOfDAO.PatientId = clsFollowupVisitPlan.strPatientId;
            FollowupVisitOfDAO.VisitNo = Convert.ToDecimal(clsFollowupVisitPlan.nVisitNo);
            FollowupVisitOfDAO.VisitDate = clsFollowupVisitPlan.dtVisitDateTime;
            FollowupVisitOfDAO.PlanSubject = clsFollowupVisitPlan.strPlanSubject;
            FollowupVisitOfDAO.DeptCode = clsFollowupVisitPlan.strDeptCode;
            FollowupVisitOfDAO.Doctor = clsFollowupVisitPlan.strDoctor;
            FollowupVisitOfDAO.EnterDate = clsFollowupVisitPlan.dtEnterDateTime;
            session.Update(FollowupVisitOfDAO);
            session.Flush();
            return nRecord;
        }
        /// <summary>
        /// 加载随访计划
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListFollowupVisitPlan"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDFollowupVisitPlanList clsListFollowupVisitPlan)
        {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<FollowupVisit> listLoad = query.List<FollowupVisit>();
            // The ref list is replaced with a new one rather than cleared, so the caller's earlier
            // list object is left as it was and the caller sees the new list.
            clsListFollowupVisitPlan = new IHDFollowupVisitPlanList();
            IHDFollowupVisitPlan clsFollowupPlanOfDAO;
            foreach (FollowupVisit entity in listLoad)
            {
                clsFollowupPlanOfDAO = new IHDFollowupVisitPlan();
                clsFollowupPlanOfDAO.dtEnterDateTime = entity.EnterDate;
                clsFollowupPlanOfDAO.dtVisitDateTime = entity.VisitDate;
                clsFollowupPlanOfDAO.strDeptCode = entity.DeptCode;
                clsFollowupPlanOfDAO.strDoctor = entity.Doctor;
                clsFollowupPlanOfDAO.strPatientId = entity.PatientId;
                clsFollowupPlanOfDAO.strPlanNo = entity.PlanNo;
                clsFollowupPlanOfDAO.strPlanSubject = entity.PlanSubject;
                // The decimal visit number is cast to int, which drops any fraction: 3.7 becomes
                // 3.
                clsFollowupPlanOfDAO.nVisitNo = (int)entity.VisitNo;
                clsListFollowupVisitPlan.Add(clsFollowupPlanOfDAO);
            }
            nResult = clsListFollowupVisitPlan.Count;
            return nResult;
        }

        public int ExecSql<T>(string strSql, ref T result)
        {
            int nRecord = 1;
            // NHibernate's UniqueResult gives null when no row comes back and throws when more
            // than one does; the converted value is passed back through result.
            object o = session.CreateSQLQuery(strSql).UniqueResult();
            result = DataTransactionMethod.TakeUniqueResultTransfer<T>(o);
            // 1 is returned whether or not a row was found, so callers must inspect result itself.
            return nRecord;
        }
    }
}
