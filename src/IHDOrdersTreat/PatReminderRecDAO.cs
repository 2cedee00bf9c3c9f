/*
 * Reads and writes patient reminder records through the session kept by BaseDAO, keyed by a
 * PatReminderRecId of patient, visit and item number. Writes flush at once. Caller-built HQL
 * drives list searches and bulk deletes, and search results are copied into IHDReminderRec data
 * model objects.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 病人护嘱（提醒）记录DAO
    /// </summary>
    public class PatReminderRecDAO : BaseDAO, IPatReminderRecDAO<PatReminderRec>
    {
        public PatReminderRecDAO(ISession session) : base(session) { }

        /// <summary>
        /// 读取
        /// </summary>
        public PatReminderRec Load(PatReminderRecId id)
        {
            // Get returns null, rather than throwing, when no record has this key.
            return session.Get<PatReminderRec>(id);
        }

        /// <summary>
        /// 合并：同一主键的记录已存在则更新，否则插入
        /// </summary>
        public PatReminderRec Merge(PatReminderRec entity)
        {
            // The returned object is the session's persistent copy and the passed entity stays
            // detached, so later changes must be made on the return value to be tracked.
            PatReminderRec merged = session.Merge(entity);
            session.Flush();
            return merged;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public PatReminderRec Update(PatReminderRec entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Del(PatReminderRec entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 查询病人护嘱记录列表
        /// </summary>
        /// <param name="strSQL">选出PatReminderRec的HQL</param>
        /// <param name="clsReminderRecList">病人护嘱记录列表</param>
        /// <returns>记录数</returns>
        public int SearchReminderRec(string strSQL, ref IHDReminderRecList clsReminderRecList)
        {
            // The HQL must select whole PatReminderRec entities for the typed List call to work.
            IList<PatReminderRec> lstDB = session.CreateQuery(strSQL).List<PatReminderRec>();
            // The list is not cleared first, so new entries are appended after any the caller left
            // in it, and the returned Count includes those.
            foreach (PatReminderRec rec in lstDB)
            {
                IHDReminderRec clsReminderRec = new IHDReminderRec();
                clsReminderRec.strPatientID = rec.Id.PatientId;
                clsReminderRec.nVisitID = DataTransactionMethod.GetIntValue(rec.Id.VisitId);
                clsReminderRec.nItemNo = DataTransactionMethod.GetIntValue(rec.Id.ItemNo);
                clsReminderRec.dtEnterDateTime = rec.EnterDate;
                clsReminderRec.dtReminderDate = rec.ReminderDate;
                clsReminderRec.strContext = rec.Context;
                clsReminderRec.strOperator = rec.Operator;
                clsReminderRecList.Add(clsReminderRec);
            }
            return clsReminderRecList.Count;
        }

        /// <summary>
        /// 删除病人护嘱记录
        /// </summary>
        /// <param name="strSQL">选出要删除的记录的HQL</param>
        /// <returns>删除的条数</returns>
        public int DeleteReminderRec(string strSQL)
        {
            // Each entity the HQL matches is loaded and deleted one by one, and the return value
            // is the number deleted.
            int nRes = session.Delete(strSQL);
            session.Flush();
            return nRes;
        }
    }
}
