/*
 * Reads and writes doctor order rows through the NHibernate session passed to the constructor and
 * kept by BaseDAO. Entity saves, updates and deletes flush at once, so their SQL runs inside the
 * call. Counts, deletes, maximum order numbers and existence checks run caller-built native SQL,
 * while CountWithCriteria builds HQL from whichever keys its dictionary holds. New serial numbers
 * come from an Oracle sequence, and label searches are handed to OrdersDAO on the same session.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 医生医嘱（临时医嘱）DAO
    /// </summary>
    public class DoctorOrdersDAO : BaseDAO, IDoctorOrderDAO<DoctorOrders>
    {
        public DoctorOrdersDAO(ISession session) : base(session) { }

        /// <summary>
        /// 获取满足条件的医生医嘱个数
        /// </summary>
        /// <param name="hqlCriteria">查询条件：patientid、visitid、orderno、ordersubno</param>
        /// <returns>医嘱个数</returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            // The clauses and the parameter bindings below are keyed on the same four names; a
            // clause appended without its binding, or a binding without its clause, makes the
            // query fail.
            StringBuilder sb = new StringBuilder();

            //构造查询条件
            if (hqlCriteria.ContainsKey("patientid"))
            {
                sb.Append(" and m.Id.PatientId=:patientid");
            }
            if (hqlCriteria.ContainsKey("visitid"))
            {
                sb.Append(" and m.Id.VisitId=:visitid");
            }
            if (hqlCriteria.ContainsKey("orderno"))
            {
                sb.Append(" and m.Id.OrderNo=:orderno");
            }
            if (hqlCriteria.ContainsKey("ordersubno"))
            {
                sb.Append(" and m.Id.OrderSubNo=:ordersubno");
            }

            // The "1=1" lets every condition start with " and": keys patientid and visitid give
            // "select count(*) from DoctorOrders m where 1=1 and m.Id.PatientId=:patientid and
            // m.Id.VisitId=:visitid", and an empty dictionary counts every row.
            IQuery query = session.CreateQuery("select count(*) from DoctorOrders m where 1=1" + sb.ToString());

            //设置条件中参数的值
            if (hqlCriteria.ContainsKey("patientid"))
            {
                query.SetString("patientid", hqlCriteria["patientid"].ToString());
            }
            if (hqlCriteria.ContainsKey("visitid"))
            {
                // Convert.ToInt32 accepts boxed numbers or numeric strings; a string such as "abc"
                // throws FormatException.
                query.SetInt32("visitid", Convert.ToInt32(hqlCriteria["visitid"]));
            }
            if (hqlCriteria.ContainsKey("orderno"))
            {
                query.SetInt32("orderno", Convert.ToInt32(hqlCriteria["orderno"]));
            }
            if (hqlCriteria.ContainsKey("ordersubno"))
            {
                query.SetInt32("ordersubno", Convert.ToInt32(hqlCriteria["ordersubno"]));
            }
            // The unboxing cast requires the result to be a boxed long, which is what HQL count(*)
            // returns.
            return (long)query.UniqueResult();
        }

        /// <summary>
        /// 保存医生医嘱
        /// </summary>
        public DoctorOrders Save(DoctorOrders entity)
        {
            session.Save(entity);
            // Flushing sends the insert to the database now, so constraint errors surface from
            // this call rather than from a later flush.
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新医生医嘱
        /// </summary>
        public DoctorOrders Update(DoctorOrders entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除医生医嘱
        /// </summary>
        public void Del(DoctorOrders entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 搜索摆药卡信息：HQL的结果行与OrdersDAO.SearchOrderLabelList的相同（医嘱、姓名、床号、科室、诊断、护理等级）
        /// </summary>
        public int SearchPatrolCardList(string strSQL, ref IHDOrderLabelInfoList listOrderLabelInfo)
        {
            // The new OrdersDAO is built on this same session, so its query shares this DAO's
            // connection and pending changes.
            return new OrdersDAO(session).SearchOrderLabelList(strSQL, ref listOrderLabelInfo);
        }

        /// <summary>
        /// 获取护嘱数量
        /// </summary>
        /// <param name="strSQL">select count(*) SQL语句</param>
        /// <param name="nOrderCount">护嘱数量</param>
        /// <returns>结果码</returns>
        public int GetHuanyaoCount(string strSQL, ref int nOrderCount)
        {
            // Convert.ToInt32 turns a null result into 0, and UniqueResult throws if the statement
            // returns more than one row.
            nOrderCount = Convert.ToInt32(session.CreateSQLQuery(strSQL).UniqueResult());
            // 0 is returned on every path that completes; failures surface as exceptions, not as
            // result codes.
            return 0;
        }

        /// <summary>
        /// 删除临时医嘱
        /// </summary>
        /// <param name="strSQL">delete SQL语句</param>
        /// <returns>删除的条数</returns>
        public int DeleteDoctorOrder(string strSQL)
        {
            // The native statement goes straight to the database, so DoctorOrders entities already
            // loaded in this session are not updated.
            return session.CreateSQLQuery(strSQL).ExecuteUpdate();
        }

        /// <summary>
        /// 查询病人医嘱最大号
        /// </summary>
        /// <param name="strSQL">select max(...) SQL语句</param>
        /// <param name="nOrderNo">最大医嘱序号</param>
        /// <returns>结果码</returns>
        public int GetPatMaxDocOrderNo(string strSQL, ref int nOrderNo)
        {
            nOrderNo = Convert.ToInt32(session.CreateSQLQuery(strSQL).UniqueResult());
            return 0;
        }

        /// <summary>
        /// 获取临时医嘱记录的业务内部标识（与常规医嘱同一序列）
        /// </summary>
        /// <param name="lDocOrderSerialNo">业务内部标识</param>
        /// <returns>结果码</returns>
        public int FetchNewDocOrderSerialNo(ref long lDocOrderSerialNo)
        {
            // Each call takes the next value of the Oracle sequence ORDERS_SERIAL_SEQ, so a number
            // fetched but never saved is not handed out again.
            object obj = session.CreateSQLQuery("select ORDERS_SERIAL_SEQ.NEXTVAL from dual").UniqueResult();
            lDocOrderSerialNo = DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            return 0;
        }

        /// <summary>
        /// 检测是否存在当前请求的医嘱缓存信息
        /// </summary>
        /// <param name="strSQL">select SQL语句</param>
        /// <param name="bExists">有记录时为true</param>
        /// <returns>结果码</returns>
        public int ExistDocOrder(string strSQL, ref bool bExists)
        {
            // Every returned row is loaded only to test the count; a single row sets bExists to
            // true.
            bExists = session.CreateSQLQuery(strSQL).List().Count > 0;
            return 0;
        }
    }
}
