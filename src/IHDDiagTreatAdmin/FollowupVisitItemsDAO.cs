/*
 * Writes follow-up visit plan items. Save and Update copy an IHDFollowupVisitPlanItem field by
 * field into a new FollowupVisitItems entity keyed by plan number and item number, then insert or
 * update it and flush. UpdateSQL and Del run caller-built statements and flush. Save and Update
 * always return 1, while UpdateSQL and Del return counts reported by NHibernate.
 */
using System;
using NHibernate;

using DataDeal;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.IHDDiagTreatAdmin
{
    public class FollowupVisitItemsDAO : BaseDAO
    {
        public FollowupVisitItemsDAO(ISession session)
            : base(session)
        { }

        public int Save(IHDFollowupVisitPlanItem clsFollowupVisitPlanItem)
        {
            int nRecord = 1;

            FollowupVisitItems item = new FollowupVisitItems();
            item.Id                     = new FollowupVisitItemsId();
            item.Id.PlanNo              = clsFollowupVisitPlanItem.strPlanNo;
            // A missing item number becomes 0 in the key.
            item.Id.PlanItemNo          = clsFollowupVisitPlanItem.nPlanItemNo.GetValueOrDefault();
            item.PlanDate               = clsFollowupVisitPlanItem.dtPlanDateTime;
            item.PlanContent            = clsFollowupVisitPlanItem.strPlanContent;
            // A null result of the conversion falls back to its type's default before ToString.
            item.MessageAlert           = CIHDDBAccessMethod.ChangebNeedMessageAlert(clsFollowupVisitPlanItem.bNeedMessageAlert).GetValueOrDefault().ToString();
            item.MessageContent         = clsFollowupVisitPlanItem.strMessageContent;
            // The status enum is stored as its character value. A null status becomes the null
            // character, so the column gets a one-character string rather than an empty one.
            item.MessageAlertState      = ((char?)clsFollowupVisitPlanItem.eMessageAlertStatus ?? new char()).ToString();
            item.FollowupVisitState     = ((char?)clsFollowupVisitPlanItem.eFollowupVisitStatus ?? new char()).ToString();
            item.Doctor                 = clsFollowupVisitPlanItem.strDoctor;
            item.PatientId              = clsFollowupVisitPlanItem.strPatientId;
            item.VisitNo                = (decimal?)clsFollowupVisitPlanItem.nVisitNo;
            item.VisitDate              = clsFollowupVisitPlanItem.dtVisitDateTime;

            session.Save(item);
            session.Flush();

            return nRecord;
        }

        public int Update(IHDFollowupVisitPlanItem clsFollowupVisitPlanItem)
        {
            int nRecord = 1;

            // A fresh entity is built rather than loaded, so the stored row takes this object's
            // values, including nulls for fields the item leaves unset.
            FollowupVisitItems item = new FollowupVisitItems();
            item.Id                     = new FollowupVisitItemsId();
            item.Id.PlanNo              = clsFollowupVisitPlanItem.strPlanNo;
            item.Id.PlanItemNo          = clsFollowupVisitPlanItem.nPlanItemNo.GetValueOrDefault();
            item.PlanDate               = clsFollowupVisitPlanItem.dtPlanDateTime;
            item.PlanContent            = clsFollowupVisitPlanItem.strPlanContent;
            item.MessageAlert           = CIHDDBAccessMethod.ChangebNeedMessageAlert(clsFollowupVisitPlanItem.bNeedMessageAlert).GetValueOrDefault().ToString();
            item.MessageContent         = clsFollowupVisitPlanItem.strMessageContent;
            item.MessageAlertState      = ((char?)clsFollowupVisitPlanItem.eMessageAlertStatus ?? new char()).ToString();
            item.FollowupVisitState     = ((char?)clsFollowupVisitPlanItem.eFollowupVisitStatus ?? new char()).ToString();
            item.Doctor                 = clsFollowupVisitPlanItem.strDoctor;
            item.PatientId              = clsFollowupVisitPlanItem.strPatientId;
            item.VisitNo                = (decimal?)clsFollowupVisitPlanItem.nVisitNo;
            item.VisitDate              = clsFollowupVisitPlanItem.dtVisitDateTime;

            session.Update(item);
            session.Flush();

            return nRecord;
        }

        public Int32 UpdateSQL(string strSql)
        {
            Int32 nRecordCount = 0;

            // Native SQL; the return is the affected row count from ExecuteUpdate.
            nRecordCount = session.CreateSQLQuery(strSql).ExecuteUpdate();

            session.Flush();

            return nRecordCount;
        }

        public Int32 Del(string strQry)
        {
            Int32 nRecordCount = 0;

            // ISession.Delete with a string runs it as an HQL query, deletes each object the query
            // returns and gives their number.
            nRecordCount = session.Delete(strQry);

            session.Flush();

            return nRecordCount;
        }

    }
}
