/*
 * Reads and writes group order masters, their items and per-user group orders, with callers
 * supplying the finished query text. Native SQL goes through CreateSQLQuery, HQL through
 * CreateQuery, and new masters through session.Save; ids come from the GROUP_ORDER_ID_SEQ
 * sequence. Each list method clears the caller's list first, fills it row by row and returns the
 * row count. A write method either returns the affected-row count from ExecuteUpdate or flushes
 * the session and returns 1, so callers must know which kind they are calling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


using ModelMapping;
using NHibernate;
using NHibernate.Criterion;


using EMRS.DataModel;


namespace DataDeal.IHDOrdersTreat
{
    public class GroupOrderMasterDAO : BaseDAO, IGroupOrderMasterDAO<GroupOrderMaster>
    {
        public GroupOrderMasterDAO(ISession session) : base(session) { }

        #region IGroupOrderMasterDAO Members
        /// <summary>
        /// 修改分类标题
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int UpdateGroupOrderTitle( string strSQL )
        {
            int nRes = 0;

            // Returns the affected-row count from ExecuteUpdate, so 0 means no row matched;
            // nothing is flushed here.
            nRes = session.CreateSQLQuery(strSQL).ExecuteUpdate();
            return nRes;
        }

        /// <summary>
        /// 检查住院病人是否已经存在团体医嘱
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <param name="strGroupOrderID">团体医嘱ID</param>
        /// <returns>0：失败 1：成功</returns>
        public int GetGroupOrderID(string strSQL, ref string strGroupOrderID)
        {
            int nRes = 0;
            // UniqueResult gives null when no row matches and throws when more than one does; the
            // helper turns the scalar into the ref string, and 1 is returned whenever nothing
            // throws, so callers must check strGroupOrderID itself.
            object objTemp  = session.CreateSQLQuery(strSQL).UniqueResult();
            strGroupOrderID = DataTransactionMethod.TakeUniqueResultTransfer<String>(objTemp);
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 获取新的团体医嘱ID
        /// </summary>
        /// <param name="strGroupOrderID">返回新的团体医嘱ID</param>
        /// <returns>1：成功</returns>
        public int FetchNewGroupOrderID(ref string strGroupOrderID)
        {
            int nRes = 0;
            const string strSQL = "select GROUP_ORDER_ID_SEQ.NEXTVAL from dual";
            // Each call consumes one value of GROUP_ORDER_ID_SEQ from Oracle's dual table, whether
            // or not the id is later saved.
            object objTemp = session.CreateSQLQuery(strSQL).UniqueResult();
            strGroupOrderID = DataTransactionMethod.TakeUniqueResultTransfer<String>(objTemp);
            nRes = 1;
           return nRes;
        }

        /// <summary>
        /// 获取用户团体医嘱信息
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <param name="lstGroupOrder">团体医嘱列表</param>
        /// <returns></returns>
        public int GetUserGroupOrderList(string strSQL, ref IHDGroupOrderList lstGroupOrder)
        {
            int nRes = 0;

            // Each native SQL row arrives as an object array and is read below by position.
            IList lstDB = session.CreateSQLQuery(strSQL).List();

            // Cleared before the null check, so the caller gets an empty list rather than stale
            // entries when nothing comes back.
            lstGroupOrder.Clear();

            if (lstDB == null)
                return nRes;

            IHDGroupOrder clsGroupOrder;
            foreach (IList objcol in lstDB)
            {
                clsGroupOrder = new IHDGroupOrder();
                // The select list must be ordered group order id, title, department code;
                // GetGroupOrderList expects title and department the other way round.
                clsGroupOrder.strDeptCode = DataTransactionMethod.GetStrValue(objcol[2]);
                clsGroupOrder.strTitle = DataTransactionMethod.GetStrValue(objcol[1]);
                clsGroupOrder.strGroupOrderID = DataTransactionMethod.GetStrValue(objcol[0]);
                lstGroupOrder.Add(clsGroupOrder);
            }
            nRes = lstGroupOrder.Count;
            return nRes;
        }

        /// <summary>
        /// 删除用户团体医嘱
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <returns>0:不成功 1:成功</returns>
        public int DeleteUserGroupOrder(string strSQL)
        {
            int nRes = 0;
            nRes = session.CreateSQLQuery(strSQL).ExecuteUpdate();
            return nRes;
        }

        /// <summary>
        /// 增加用户团体医嘱
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int AddUserGroupOrder(string strSQL)
        {
            int nRes = 0;

            nRes = session.CreateSQLQuery(strSQL).ExecuteUpdate();
            return nRes;
        }

        /// <summary>
        /// 获取病区团体医嘱信息
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <param name="clsListGroupOrder">团体医嘱信息列表</param>
        /// <returns></returns>
        public int GetGroupOrderList(string strSQL, ref IHDGroupOrderList clsListGroupOrder)
        {
            int nRes = 0;

            IList lstDB = session.CreateSQLQuery(strSQL).List();

            clsListGroupOrder.Clear();
            if (lstDB == null)
                return nRes;
            IHDGroupOrder clsGroupOrder;
            foreach (IList objcol in lstDB)
            {
                clsGroupOrder = new IHDGroupOrder();
                // Here column 1 is the department code and column 2 the title, the reverse of
                // GetUserGroupOrderList.
                clsGroupOrder.strDeptCode = DataTransactionMethod.GetStrValue(objcol[1]);
                clsGroupOrder.strGroupOrderID = DataTransactionMethod.GetStrValue(objcol[0]);
                clsGroupOrder.strTitle = DataTransactionMethod.GetStrValue(objcol[2]);
                clsListGroupOrder.Add(clsGroupOrder);
            }
            nRes = clsListGroupOrder.Count;
            return nRes;
        }

        /// <summary>
        /// 获取团体医嘱明细
        /// </summary>
        /// <param name="strSQL">HQL语句</param>
        /// <param name="clsListGroupOrderItem">团体医嘱明细列表</param>
        /// <returns></returns>
        public int GetGroupOrderItemList(string strSQL, ref IHDGroupOrderItemList clsListGroupOrderItem)
        {
            int nRes = 0;
            // HQL query that returns mapped GroupOrderItems entities rather than raw rows.
            IList lstDB = session.CreateQuery(strSQL).List();
            clsListGroupOrderItem.Clear();
            if (lstDB == null)
                return nRes;
            IHDGroupOrderItem clsGroupOrderItem;
            foreach (GroupOrderItems objcol in lstDB)
            {
                clsGroupOrderItem = new IHDGroupOrderItem();
                // The item and sub-item numbers are cast to int from the entity's key values.
                clsGroupOrderItem.nItemNo = (int)objcol.Id.ItemNo;
                clsGroupOrderItem.nItemSubNo = (int)objcol.Id.ItemSubNo;
                if (objcol.RepeatIndicator != null)
                {
                    // The stored indicator is converted to an int and cast to the repeat enum;
                    // when it is null, the enum field keeps its default.
                    clsGroupOrderItem.eRepeatIndicator = (IHDEnumOrderRepeatIndicator)Convert.ToInt32(objcol.RepeatIndicator);
                }

                if (objcol.OrderClass != null)
                {
                    // The order class is taken as one character, and that character's code becomes
                    // the enum value, e.g. 'A' gives 65.
                    clsGroupOrderItem.eOrderClass = (IHDEnumOrderClass)(int)Convert.ToChar(objcol.OrderClass);
                }
                clsGroupOrderItem.strOrderText = objcol.OrderText;
                clsGroupOrderItem.strOrderCode = objcol.OrderCode;
                // Nullable numeric columns stay null instead of becoming 0.
                clsGroupOrderItem.dDosage = objcol.Dosage == null ? null : (double?)objcol.Dosage;
                clsGroupOrderItem.strDosageUnits = objcol.DosageUnits;
                clsGroupOrderItem.strAdministration = objcol.Administration;
                clsGroupOrderItem.strFrequency = objcol.Frequency;
                clsGroupOrderItem.nFreqCounter = objcol.FreqCounter == null ? null : (int?)objcol.FreqCounter;
                clsGroupOrderItem.nFreqInterval = objcol.FreqInterval == null ? null : (int?)objcol.FreqInterval;
                clsGroupOrderItem.strFreqIntervalUnit = objcol.FreqIntervalUnit;
                clsGroupOrderItem.strGroupOrderID = objcol.Id.GroupOrderId;
                clsGroupOrderItem.strFreqDetail = objcol.FreqDetail;

                clsListGroupOrderItem.Add(clsGroupOrderItem);
            }
            nRes = clsListGroupOrderItem.Count;
            return nRes;
        }

        /// <summary>
        /// 删除病区团体医嘱
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int DeleteGroupOrder(string strSQL)
        {
            int nRes = 0;

            // Affected-row count, 0 when nothing matched.
            nRes = session.CreateSQLQuery(strSQL).ExecuteUpdate();

            return nRes;
        }

        /// <summary>
        /// 新增病区团体医嘱主表记录
        /// </summary>
        /// <param name="entity"></param>
        public void Save(GroupOrderMaster entity)
        {
            // Only attaches the entity; the insert reaches the database when the session is
            // flushed or its transaction commits.
            session.Save(entity);
        }

        /// <summary>
        /// 检查属于个人团体医嘱是否已经存在
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="strGroupOrderID">团体医嘱ID</param>
        /// <returns>0：失败 1：成功</returns>
        public int GetPersonalGroupOrderID(string strSql, ref string strGroupOrderID)
        {
            int nRes = 0;
            // Same lookup as GetGroupOrderID: at most one row is expected, and 1 is returned
            // whenever no exception is thrown.
            object objTemp = session.CreateSQLQuery(strSql).UniqueResult();
            strGroupOrderID = DataTransactionMethod.TakeUniqueResultTransfer<String>(objTemp);
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 插入用户医嘱信息表
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int InsertUserOrderMaster(string strSql)
        {
            int nRes = 0;

            // The affected-row count is discarded; Flush then writes any other pending session
            // changes, such as a master added with Save, and 1 is returned.
            object objTemp = session.CreateSQLQuery(strSql).ExecuteUpdate();
            session.Flush();
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 插入用户医嘱明细信息表
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int InsertGroupOrderItem(string strSql)
        {
            int nRes = 0;

            // Same pattern as InsertUserOrderMaster: the row count is discarded, the session is
            // flushed, and 1 is returned.
            object objTemp = session.CreateSQLQuery(strSql).ExecuteUpdate();
            session.Flush();
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 修改数据库中分类的标题
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int UpdateUserOrderTitle(string strSql)
        {
            int nRes = 0;

            // The row count is discarded here too, so 1 comes back even when no title changed.
            object objTemp = session.CreateSQLQuery(strSql).ExecuteUpdate();
            session.Flush();
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 删除用户医嘱信息
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>0:不成功  1:成功</returns>
        public int DeleteUserOrderMaster(string strSql)
        {
            int nRes = 0;

            // Here the text is HQL passed to session.Delete, which deletes every entity the query
            // returns; that count is also discarded, and 1 is returned after the flush.
            int objTemp = session.Delete(strSql);
            session.Flush();
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 获取用户医嘱信息
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="clsListUserOrder">用户团体医嘱列表</param>
        /// <returns></returns>
        public int GetUserOrderList(string strHql, ref IHDUserOrderList clsListUserOrder)
        {
            int nRes = 0;
            // Cleared first, so an empty result leaves the caller's list empty.
            clsListUserOrder.Clear();
            IQuery objQuery = session.CreateQuery(strHql);

            // The typed List call needs the HQL to return UserOrderMaster entities; any other row
            // type fails the cast.
            IList<UserOrderMaster> lstDB = objQuery.List<UserOrderMaster>();
            IHDUserOrder clsUserOrder;
            foreach (UserOrderMaster objcol in lstDB)
            {
                clsUserOrder = new IHDUserOrder();
                clsUserOrder.strGroupOrderID = objcol.GroupOrderId;
                clsUserOrder.strTitle = objcol.Title;
                clsUserOrder.strDBUser = objcol.DbUser;
                clsListUserOrder.Add(clsUserOrder);
            }
            nRes = clsListUserOrder.Count;
            return nRes;
        }
        #endregion
    }
}
