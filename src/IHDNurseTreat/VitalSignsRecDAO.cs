/*
 * Runs NHibernate operations on vital sign records over the session passed in. Saves, merges and
 * deletes of single entities are flushed at once, while the HQL methods run their query and return
 * its result.
 */
namespace DataDeal.IHDNurseTreat
{
    using EMRS.DataModel;
    using ModelMapping;
    using NHibernate;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class VitalSignsRecDAO : BaseDAO, IVitalSignsRecDAO<VitalSignsRec>
    {
        public VitalSignsRecDAO(ISession session) : base(session)
        {
        }

        public VitalSignsRec Save(VitalSignsRec entity)
        {
            this.session.Save(entity);
            this.session.Flush();
            return entity;
        }

        public void Merge(VitalSignsRec entity)
        {
            this.session.Merge(entity);
            this.session.Flush();
        }

        /// <summary>
        /// ExecuteUpdate runs the HQL statement directly and returns the affected row count; no
        /// flush follows it.
        /// </summary>
        public int Update(string strHQL)
        {
            IQuery query = this.session.CreateQuery(strHQL);
            return query.ExecuteUpdate();
        }

        public void Delete(VitalSignsRec entity)
        {
            this.session.Delete(entity);
            this.session.Flush();
        }

        /// <summary>
        /// NHibernate's Delete with a query string loads every matching object, deletes them and
        /// returns their count.
        /// </summary>
        public int Delete(string strQry)
        {
            int num = this.session.Delete(strQry);
            this.session.Flush();
            return num;
        }

        public IList<T> Load<T>(string strHSql)
        {
            IQuery query = this.session.CreateQuery(strHSql);
            return query.List<T>();
        }

        public string UniqueStringData(string strHql)
        {
            object uniqueResult = this.session.CreateQuery(strHql).UniqueResult();
            // The result is read as a decimal and returned as its text, so a count of 5 becomes
            // "5".
            return DataTransactionMethod.TakeUniqueResultTransfer<decimal>(uniqueResult).ToString();
        }

        public DateTime UniqueDateTimeData(string strHql)
        {
            object uniqueResult = this.session.CreateQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<DateTime>(uniqueResult);
        }

        public List<VitalSignsRec> GetVitalSignRec(string strHql)
        {
            IList source = this.session.CreateQuery(strHql).List();
            List<VitalSignsRec> list = source.Cast<VitalSignsRec>().ToList<VitalSignsRec>();
            // No rows yields null rather than an empty list, so callers must check for null.
            if ((list != null) && (list.Count > 0))
            {
                return list;
            }
            return null;
        }
    }
}
