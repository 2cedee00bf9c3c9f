/*
 * Writes, deletes and searches order cost records through an NHibernate session, and can run a
 * stored procedure on the session's connection. Entity writes and deletes flush the session before
 * returning. Searches bind typed named parameters for the keys present in the criteria dictionary.
 * DeleteOrderCost instead builds literal conditions from the non-default parts of the entity's
 * composite key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using NHibernate;
using ModelMapping;
using System.Data;

namespace DataDeal.IHDDoctorOrderPrice
{
    public class OrdersCostsDAO:BaseDAO, DataDeal.DoctorOrderPrice.IOrdersCostsDAO<OrdersCosts>
    {
        public OrdersCostsDAO(ISession session):base(session) 
        {

        }

        /// <summary>
        /// 增加病人每次医嘱计价一条唯一记录
        /// </summary>
        /// <param name="entity">医嘱计价信息</param>
        public void InsertOrderCosts(OrdersCosts entity)
        {
            // Merge copies the entity's state onto a persistent instance with the same identifier
            // and inserts one if none exists, so a repeated call with the same key updates rather
            // than adds.
            session.Merge(entity);
            session.Flush();
        }

        public int InsertOrderCostsList(string strProcedure, Dictionary<string, object> inList)
        {
            // The output dictionary is empty, so no output parameters are declared. The method
            // returns 0 whatever the procedure does, and exceptions propagate to the caller.
            Dictionary<string, object> outList = new Dictionary<string, object>();
            this.TakeExecProc(strProcedure, inList, ref outList);
            return 0;
        }


        public int TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList)
        {
            Dictionary<string, IDbDataParameter> tempParams = new Dictionary<string, IDbDataParameter>();
            int nRet = 0;

            // The command is created on the session's own connection. Enlisting it in an active
            // transaction makes the procedure commit or roll back with the session's other work;
            // the cast requires the provider's command to derive from DbCommand.
            IDbCommand cmd = session.Connection.CreateCommand();
            if (session.Transaction != null && session.Transaction.IsActive)
                session.Transaction.Enlist((System.Data.Common.DbCommand)cmd);


            cmd.CommandText = strProcName;
            cmd.CommandType = CommandType.StoredProcedure;

            // Each input entry becomes a parameter named by its key with its value, so the keys
            // must match the procedure's parameter names.
            foreach (KeyValuePair<string, object> kvp in inParamList)
            {
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = kvp.Key;
                param.Value = kvp.Value;
                
                cmd.Parameters.Add(param);
            }
            // Output parameters start with the supplied value and are kept in tempParams so their
            // values can be read back after execution.
            foreach (KeyValuePair<string, object> kvpo in outParamList)
            {
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = kvpo.Key;
                param.Value = kvpo.Value;
                param.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(param);
                tempParams.Add(kvpo.Key, param);
            }

            nRet = cmd.ExecuteNonQuery();

            // Copies each output value back into the caller's dictionary under the same key,
            // replacing the initial value.
            foreach (KeyValuePair<string, IDbDataParameter> tkvp in tempParams)
            {
                outParamList[tkvp.Key] = tkvp.Value.Value;
            }
            return nRet;
        }

        /// <summary>
        /// 删除医嘱计价记录
        /// </summary>
        /// <param name="entity">医嘱计价信息</param>
        public void DeleteOrderCost(OrdersCosts entity)
        {
            StringBuilder whereStr = new StringBuilder();
            // A zero number or an empty patient id counts as unset and adds no condition. Numbers
            // go in as literals, and the patient id has its quotes doubled. Example: OrderNo 5 and
            // PatientId A'1 give "from OrdersCosts m where 1=1 and  m.Id.OrderNo =5 and
            // m.Id.PatientId ='A''1'".
            if (entity.Id.OrderNo != 0)
            {
                whereStr.Append(" and  m.Id.OrderNo =" + entity.Id.OrderNo);
            }
            if (entity.Id.ItemNo != 0)
            {
                whereStr.Append(" and  m.Id.ItemNo =" + entity.Id.ItemNo);
            }
            if (!string.IsNullOrEmpty(entity.Id.PatientId))
            {
                whereStr.Append(" and  m.Id.PatientId ='" + entity.Id.PatientId.Replace("'", "''") + "'");
            }
            if (entity.Id.VisitId != 0)
            {
                whereStr.Append(" and  m.Id.VisitId =" + entity.Id.VisitId);
            }
            // When no key part is set, nothing is deleted.
            if (whereStr.Length == 0)
                return;
            string sql = "from OrdersCosts m where 1=1" + whereStr.ToString();
            // Delete with a query string loads the matching entities and deletes each one, and the
            // flush then sends those deletes.
            session.Delete(sql);
            session.Flush();
        }

        /// <summary>
        /// 根据Hql语句删除计价信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns> 影响条数 </returns>
        public int delOrderCost(string strHql)
        {
            // Returns the number of entities the query matched and deleted.
            int nResult = session.Delete(strHql);
            session.Flush();

            return nResult;
        }

        /// <summary>
        /// 查询医嘱计价信息 
        /// </summary>
        /// <param name="hqlCriteria"></param>
        /// <returns></returns>
        public List<OrdersCosts> SearchOrderCostList(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder whereStr = new StringBuilder();
            // Keys are matched exactly (PatientID, OrderNo, VisitId, OrderSubNo), and any other
            // key is ignored.
            if (hqlCriteria.ContainsKey("PatientID"))
            {
                whereStr.Append(" and  m.Id.PatientId =:PatientID");
            }
            if (hqlCriteria.ContainsKey("OrderNo"))
            {
                whereStr.Append(" and  m.Id.OrderNo =:OrderNo");
            }
            if (hqlCriteria.ContainsKey("VisitId"))
            {
                whereStr.Append(" and  m.Id.VisitId =:VisitId");
            }
            if (hqlCriteria.ContainsKey("OrderSubNo"))
            {
                whereStr.Append(" and  m.OrderSubNo =:OrderSubNo");
            }


            ///当没有任何参数是，会查询出所有病人所有信息
            string sql = "from OrdersCosts m " + (whereStr.Length > 0 ? " where 1=1" + whereStr.ToString() : "");

            IQuery query = session.CreateQuery(sql);


            // Binding repeats the same key checks, so each placeholder added above receives a
            // value; the numeric keys pass through Convert.ToInt32 and throw on values it cannot
            // convert.
            if (hqlCriteria.ContainsKey("PatientID"))
            {
                query.SetString("PatientID", hqlCriteria["PatientID"].ToString());
            }

            if (hqlCriteria.ContainsKey("OrderNo"))
            {
                query.SetInt32("OrderNo", Convert.ToInt32(hqlCriteria["OrderNo"]));
            }
            if (hqlCriteria.ContainsKey("VisitId"))
            {
                query.SetInt32("VisitId", Convert.ToInt32(hqlCriteria["VisitId"]));
            }
            if (hqlCriteria.ContainsKey("OrderSubNo"))
            {
                query.SetInt32("OrderSubNo", Convert.ToInt32(hqlCriteria["OrderSubNo"]));
            }
            return (List<OrdersCosts>)query.List<OrdersCosts>();
        }



    }
}
