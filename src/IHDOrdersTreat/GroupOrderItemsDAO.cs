/*
 * Counts, saves, updates and deletes group order item records through the session kept by BaseDAO,
 * and flushes after each write. Items have a composite Id of group order ID, item number and item
 * sub-number, and CountWithCriteria filters on any subset of these three parts. Bulk deletion
 * loads the items picked by a caller's HQL and deletes them through the session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 医嘱组合项目DAO
    /// </summary>
    public class GroupOrderItemsDAO : BaseDAO, IGroupOrderItemsDAO<GroupOrderItems>
    {
        public GroupOrderItemsDAO(ISession session) : base(session) { }

        /// <summary>
        /// 获取满足条件的医嘱组合项目个数
        /// </summary>
        /// <param name="hqlCriteria">查询条件：grouporderid、itemno、itemsubno</param>
        /// <returns>项目个数</returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder sb = new StringBuilder();

            //构造查询条件
            if (hqlCriteria.ContainsKey("grouporderid"))
            {
                sb.Append(" and m.Id.GroupOrderId=:grouporderid");
            }
            if (hqlCriteria.ContainsKey("itemno"))
            {
                sb.Append(" and m.Id.ItemNo=:itemno");
            }
            if (hqlCriteria.ContainsKey("itemsubno"))
            {
                sb.Append(" and m.Id.ItemSubNo=:itemsubno");
            }

            // Keys grouporderid and itemno give "... where 1=1 and m.Id.GroupOrderId=:grouporderid
            // and m.Id.ItemNo=:itemno", and only those two parameters are bound below.
            IQuery query = session.CreateQuery("select count(*) from GroupOrderItems m where 1=1" + sb.ToString());

            //设置条件中参数的值
            if (hqlCriteria.ContainsKey("grouporderid"))
            {
                query.SetString("grouporderid", hqlCriteria["grouporderid"].ToString());
            }
            if (hqlCriteria.ContainsKey("itemno"))
            {
                // Item numbers are bound as Int32, so Convert.ToInt32 throws OverflowException for
                // a value outside the int range.
                query.SetInt32("itemno", Convert.ToInt32(hqlCriteria["itemno"]));
            }
            if (hqlCriteria.ContainsKey("itemsubno"))
            {
                query.SetInt32("itemsubno", Convert.ToInt32(hqlCriteria["itemsubno"]));
            }
            return (long)query.UniqueResult();
        }

        /// <summary>
        /// 保存医嘱组合项目
        /// </summary>
        public GroupOrderItems Save(GroupOrderItems entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新医嘱组合项目
        /// </summary>
        public GroupOrderItems Update(GroupOrderItems entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除医嘱组合项目
        /// </summary>
        public void Del(GroupOrderItems entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 删除HQL选出的医嘱组合项目
        /// </summary>
        /// <param name="strSQL">选出要删除的项目的HQL</param>
        /// <returns>删除的条数</returns>
        public int DeleteGroupOrderItem(string strSQL)
        {
            // ISession.Delete(string) runs the HQL, loads each matched entity and deletes them one
            // by one, returning how many it deleted; the HQL must therefore select whole
            // GroupOrderItems entities.
            int nRes = session.Delete(strSQL);
            // The flush sends the queued deletes to the database before the count is returned.
            session.Flush();
            return nRes;
        }
    }
}
