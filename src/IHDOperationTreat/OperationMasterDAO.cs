/*
 * Runs caller-built HQL against operation notice (OperationMaster) data through the BaseDAO
 * session. It reads a start time, per-operation result statuses, the next operation id and a count
 * of usable orders. Each method returns a status or a count and hands values back through ref
 * parameters. None catches exceptions, so query failures reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;
namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术通知单
    /// </summary>
    public class OperationMasterDAO:BaseDAO,IOperationMasterDAO
    {
        public OperationMasterDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 取得手术通知单中的手术开始时间
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="dtStartDateTime">查询结果</param>
        /// <returns></returns>
        public int GetOperationMasterDate(string strHql, ref DateTime dtStartDateTime)
        {
            // Returns 0 when no row or no start time is found; a failed query throws.
            int result = 0;
            // UniqueResult expects at most one row. A null result returns early, leaving
            // dtStartDateTime at the caller's value.
            object o = session.CreateQuery(strHql).UniqueResult();
            if (o == null) return result;
            DateTime date = DataTransactionMethod.TakeUniqueResultTransfer<DateTime>(o); //取得对象

            dtStartDateTime = date;
            result = 1;
            return result;
        }
   
        /// <summary>
        /// 查询手术通知单的手术结果
        /// </summary>
        /// <param name="strHql">Hql</param>
        /// <param name="clsListOperationResultStatusInfo">查询手术通知单的手术结果列表</param>
        /// <returns></returns>
        public int GetOperationResultStatusList(string strHql, ref IHDOperationResultStatusInfoList clsListOperationResultStatusInfo)
        {
            int nPatCount = 0;
            // The list is emptied before the query runs, so it stays empty even if the query then
            // throws.
            clsListOperationResultStatusInfo.Clear();

            IList<OperationMaster> item = session.CreateQuery(strHql).List<OperationMaster>();

            foreach (OperationMaster list in item)
            {
                IHDOperationResultStatusInfo clsOperationResultStatusInfo = new IHDOperationResultStatusInfo();
                // Every entry receives the fixed strCode member of the status enum. Only the
                // patient id, visit id and operation id come from the row's composite Id.
                clsOperationResultStatusInfo.eOperationResultStatus = (IHDEnumOperationResultStatus)(IHDEnumOperationResultStatus.strCode);
                clsOperationResultStatusInfo.strPatientID = DataTransactionMethod.GetStrValue(list.Id.PatientId);
                clsOperationResultStatusInfo.nVisitID = DataTransactionMethod.GetIntValue(list.Id.VisitId);
                clsOperationResultStatusInfo.nOperID = DataTransactionMethod.GetIntValue(list.Id.OperId);
                
                clsListOperationResultStatusInfo.Add(clsOperationResultStatusInfo);
            }
            nPatCount = clsListOperationResultStatusInfo.Count;

            return nPatCount;
        }

        /// <summary>取最大手术ID</summary>
        /// <param name="strHql">查询sql</param>
        /// <param name="nOperId">返回手术ID</param>
        /// <returns></returns>
        public int GetMaxOperId(string strHql,ref int nOperId)
        {
            int result = 0;
            object o = session.CreateQuery(strHql).UniqueResult();
            // The caller's HQL is expected to yield a maximum id, and null stands for no existing
            // operation.
            int? nPatCount = DataTransactionMethod.TakeUniqueResultTransfer<int?>(o);
            if (nPatCount != null)
            {
                // The next id is the maximum plus one; for example, 3 gives 4. With no value,
                // nOperId becomes 1.
                nOperId = (int)nPatCount + 1;
            }
            else
            {
                nOperId = 1;
            }
            result = 1;

            return result;
        }

        /// <summary>
        /// 查询病人的可用医嘱数
        /// </summary>
        /// <param name="strHql">查询sql</param>
        /// <param name="nCount">返回病人的可用医嘱数</param>
        /// <returns></returns>
        public int GetPatOperOrderCount(string strHql, ref int nCount)
        {
            int result = 0;
            object o = session.CreateQuery(strHql).UniqueResult();
            // The scalar from UniqueResult goes through GetIntValue and is then cast to int before
            // being returned in nCount.
            nCount = (int)DataTransactionMethod.GetIntValue(o);
            result = 1;
            return result;
        }
    }

}
