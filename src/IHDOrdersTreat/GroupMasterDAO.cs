/*
 * Counts, saves, updates and deletes group order master records through the NHibernate session
 * kept by BaseDAO. Each write flushes so that its SQL runs inside the call. The count can be
 * narrowed by one optional key, grouporderid, which is bound as a string parameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 医嘱组合主记录DAO
    /// </summary>
    public class GroupMasterDAO : BaseDAO, IGroupMasterDAO<GroupOrderMaster>
    {
        public GroupMasterDAO(ISession session) : base(session) { }

        /// <summary>
        /// 获取满足条件的医嘱组合个数
        /// </summary>
        /// <param name="hqlCriteria">查询条件：grouporderid</param>
        /// <returns>医嘱组合个数</returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder sb = new StringBuilder();
            if (hqlCriteria.ContainsKey("grouporderid"))
            {
                sb.Append(" and m.GroupOrderId=:grouporderid");
            }
            // Without a grouporderid key, the query is "select count(*) from GroupOrderMaster m
            // where 1=1" and counts every master record; the clause and the binding below must
            // stay keyed on the same name.
            IQuery query = session.CreateQuery("select count(*) from GroupOrderMaster m where 1=1" + sb.ToString());
            if (hqlCriteria.ContainsKey("grouporderid"))
            {
                query.SetString("grouporderid", hqlCriteria["grouporderid"].ToString());
            }
            // HQL count(*) comes back as a boxed long, which this unboxing cast requires.
            return (long)query.UniqueResult();
        }

        /// <summary>
        /// 保存医嘱组合
        /// </summary>
        public GroupOrderMaster Save(GroupOrderMaster entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新医嘱组合
        /// </summary>
        public GroupOrderMaster Update(GroupOrderMaster entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除医嘱组合
        /// </summary>
        public void Del(GroupOrderMaster entity)
        {
            session.Delete(entity);
            session.Flush();
        }
    }
}
