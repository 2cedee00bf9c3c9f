/*
 * Loads follow-up visit plans with their items from one native SQL query. Each row joins a plan
 * (columns 0 to 7) with one of its items (columns 8 to 19). Each row is first read into
 * FollowupVisit and FollowupVisitItems objects used only as holders. Consecutive rows with the
 * same plan number are then folded into one IHDFollowupVisitPlan that holds one item per row. Rows
 * must therefore come ordered by plan number; a plan whose rows are not adjacent yields more than
 * one entry. The return value is the number of plans.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;

using DataDeal;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>
    /// 定期检查计划数据访问类
    /// </summary>
    public class IHDFollowupVisitPlanDAO : BaseDAO
    {
        public IHDFollowupVisitPlanDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// strHql runs through CreateSQLQuery, so it must be native SQL returning the 20 columns in
        /// the order read below.
        /// </summary>
        public Int32 Load(string strHql, ref IHDFollowupVisitPlanList clsListFollowupVisitPlan)
        {
            Int32 nRecord = 0;

            IList list = session.CreateSQLQuery(strHql).List();
            // The ref argument is replaced by a new list, so the caller's earlier list object is
            // left as it was and the variable receives this one.
            clsListFollowupVisitPlan = new IHDFollowupVisitPlanList();

            string strPlanNo = string.Empty;
            string strPlanNoTemp = string.Empty;

            // Index of the last plan added. For plan numbers P1, P1, P2 it goes -1, 0, 1, and the
            // second P1 row's item joins plan 0.
            int idxPlanList = -1;

            foreach (IList list_i in list)
            {
                FollowupVisit followupVisit = new FollowupVisit();
                FollowupVisitItems followupVisitItem = new FollowupVisitItems();
                // The key object must exist before Id.PlanNo and Id.PlanItemNo are assigned below.
                followupVisitItem.Id = new FollowupVisitItemsId();

                #region 预防定期检查计划数据库返回结果列
                followupVisit.PlanNo = DataTransactionMethod.GetStrValue(list_i[0]);
                followupVisit.PatientId = DataTransactionMethod.GetStrValue(list_i[1]);
                // A null visit number becomes 0 here; the plan later casts it to int.
                followupVisit.VisitNo = DataTransactionMethod.GetDecimalValue(list_i[2]).GetValueOrDefault();
                followupVisit.VisitDate = DataTransactionMethod.GetDateTimeValue(list_i[3]);
                followupVisit.PlanSubject = DataTransactionMethod.GetStrValue(list_i[4]);
                followupVisit.DeptCode = DataTransactionMethod.GetStrValue(list_i[5]);
                followupVisit.Doctor = DataTransactionMethod.GetStrValue(list_i[6]);
                followupVisit.EnterDate = DataTransactionMethod.GetDateTimeValue(list_i[7]);

                followupVisitItem.Id.PlanNo = DataTransactionMethod.GetStrValue(list_i[8]);
                // A null item number becomes 0.
                followupVisitItem.Id.PlanItemNo = DataTransactionMethod.GetDecimalValue(list_i[9]).GetValueOrDefault();
                followupVisitItem.PlanDate = DataTransactionMethod.GetDateTimeValue(list_i[10]);
                followupVisitItem.PlanContent = DataTransactionMethod.GetStrValue(list_i[11]);
                followupVisitItem.MessageAlert = DataTransactionMethod.GetStrValue(list_i[12]);
                followupVisitItem.MessageContent = DataTransactionMethod.GetStrValue(list_i[13]);
                followupVisitItem.MessageAlertState = DataTransactionMethod.GetStrValue(list_i[14]);
                followupVisitItem.FollowupVisitState = DataTransactionMethod.GetStrValue(list_i[15]);
                followupVisitItem.Doctor = DataTransactionMethod.GetStrValue(list_i[16]);
                followupVisitItem.PatientId = DataTransactionMethod.GetStrValue(list_i[17]);
                // The item's own visit number stays nullable.
                followupVisitItem.VisitNo = DataTransactionMethod.GetDecimalValue(list_i[18]);
                followupVisitItem.VisitDate = DataTransactionMethod.GetDateTimeValue(list_i[19]);
                #endregion

                // Grouping uses the plan's number from column 0, not the item's plan number from
                // column 8.
                strPlanNo = followupVisit.PlanNo;

                if (strPlanNo == strPlanNoTemp)
                {
                    IHDFollowupVisitPlanItem item = new IHDFollowupVisitPlanItem();

                    #region 项目部分

                    // The alert flag is passed as the first character of MessageAlert, or as null
                    // when the string is null or empty.
                    item.bNeedMessageAlert = CIHDDBAccessMethod.ChangebNeedMessageAlert(string.IsNullOrEmpty(followupVisitItem.MessageAlert) || followupVisitItem.MessageAlert.Length < 1 ? (Char?)null : followupVisitItem.MessageAlert[0]);
                    item.dtPlanDateTime = followupVisitItem.PlanDate;
                    item.dtVisitDateTime = followupVisitItem.VisitDate;
                    // As in the new-plan branch: the state's first character, empty as null.
                    item.eFollowupVisitStatus = (IHDEnumFollowupVisitStatus?)DataTransactionMethod.GetEnumValue<IHDEnumFollowupVisitStatus>(DataTransactionMethod.GetCharValue(followupVisitItem.FollowupVisitState));
                    item.eMessageAlertStatus = (IHDEnumMessageAlertStatus?)DataTransactionMethod.GetEnumValue<IHDEnumMessageAlertStatus>(DataTransactionMethod.GetCharValue(followupVisitItem.MessageAlertState));
                    item.strDoctor = followupVisitItem.Doctor;
                    item.strMessageContent = followupVisitItem.MessageContent;
                    item.strPatientId = followupVisitItem.PatientId;
                    item.strPlanContent = followupVisitItem.PlanContent;
                    // Casting decimal to int drops any fractional part, and a value outside the
                    // int range throws OverflowException.
                    item.nPlanItemNo = (int)followupVisitItem.Id.PlanItemNo;
                    item.strPlanNo = followupVisitItem.Id.PlanNo;
                    item.nVisitNo = (int?)followupVisitItem.VisitNo;
                    #endregion

                    // Appends to the plan created by the most recent new-plan branch.
                    clsListFollowupVisitPlan[idxPlanList].clsListFollowupVisitPlanItem.Add(item);
                }
                else
                {
                    // First row of a new plan number: the plan is built from columns 0 to 7 and
                    // takes this row's item as its first.
                    IHDFollowupVisitPlan plan = new IHDFollowupVisitPlan();

                    #region 项目类本身部分
                    plan.dtEnterDateTime = followupVisit.EnterDate;
                    plan.dtVisitDateTime = followupVisit.VisitDate;
                    plan.strDeptCode = followupVisit.DeptCode;
                    plan.strDoctor = followupVisit.Doctor;
                    plan.strPatientId = followupVisit.PatientId;
                    plan.strPlanNo = followupVisit.PlanNo;
                    plan.strPlanSubject = followupVisit.PlanSubject;
                    plan.nVisitNo = (int)followupVisit.VisitNo;
                    #endregion

                    IHDFollowupVisitPlanItem item = new IHDFollowupVisitPlanItem();

                    #region 项目部分

                    item.bNeedMessageAlert = CIHDDBAccessMethod.ChangebNeedMessageAlert(string.IsNullOrEmpty(followupVisitItem.MessageAlert) || followupVisitItem.MessageAlert.Length < 1 ? (Char?)null : followupVisitItem.MessageAlert[0]);
                    item.dtPlanDateTime = followupVisitItem.PlanDate;
                    item.dtVisitDateTime = followupVisitItem.VisitDate;

                    if (!string.IsNullOrEmpty(followupVisitItem.FollowupVisitState))
                        item.eFollowupVisitStatus = (IHDEnumFollowupVisitStatus?)DataTransactionMethod.GetEnumValue<IHDEnumFollowupVisitStatus>(followupVisitItem.FollowupVisitState[0]);
                    else
                        item.eFollowupVisitStatus = null;

                    if (!string.IsNullOrEmpty(followupVisitItem.MessageAlertState))
                        item.eMessageAlertStatus = (IHDEnumMessageAlertStatus?)DataTransactionMethod.GetEnumValue<IHDEnumMessageAlertStatus>(followupVisitItem.MessageAlertState[0]);
                    else
                        item.eMessageAlertStatus = null;

                    item.strDoctor = followupVisitItem.Doctor;
                    item.strMessageContent = followupVisitItem.MessageContent;
                    item.strPatientId = followupVisitItem.PatientId;
                    item.strPlanContent = followupVisitItem.PlanContent;
                    item.nPlanItemNo = (int)followupVisitItem.Id.PlanItemNo;
                    item.strPlanNo = followupVisitItem.Id.PlanNo;
                    item.nVisitNo = (int?)followupVisitItem.VisitNo;

                    #endregion

                    plan.clsListFollowupVisitPlanItem.Add(item);

                    clsListFollowupVisitPlan.Add(plan);

                    // Advanced only when a plan is added, so it always indexes the newest plan.
                    idxPlanList++;
                }

                // Remembered for the next row's comparison.
                strPlanNoTemp = strPlanNo;
            }

            // Counts plans, not rows: P1, P1, P2 gives 2.
            nRecord = clsListFollowupVisitPlan.Count;

            return nRecord;
        }
    }
}
