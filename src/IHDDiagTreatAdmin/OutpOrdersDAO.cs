/*
 * Reads and writes outpatient order records through an NHibernate session and runs native SQL for
 * single values. Save maps a transfer object onto a new OutpOrders entity, merges it and flushes
 * at once. Load keeps only the first row of an HQL query. ExecSql and FetchNewID run SQL expected
 * to yield one scalar and convert it through DataTransactionMethod.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using System.Collections.Generic;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>    
    /// 门诊病历表数据访问实现类    
    /// 功能描述:负责存储对象访问层数据业务实现，不允许绕开两个层面来调用数据库访问层    
    /// </summary>    
    public class OutpOrdersDAO : BaseDAO
    {
        public OutpOrdersDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>        
        /// 保存门诊病历表接口函数        
        /// 方法描述:根据参数保存门诊病历表       
        /// </summary>        
        /// <param name="clsOutpOrder">门诊病历实体类</param>
        /// <returns>成功保存门诊病历的条数</returns>
        public int Save(IHDOutpOrder clsOutpOrder)
        {
            int nReturn = 0;
            // A fresh entity is merged rather than saved, so NHibernate copies its state onto a
            // persistent row with the same identifier if one exists, or inserts it otherwise.
            OutpOrders item = new OutpOrders();
            item.PatientId = clsOutpOrder.strPatientID;
            // The visit number is widened to decimal? for the entity; a null stays null instead of
            // failing the cast.
            item.VisitNo = clsOutpOrder.nVisitNO == null ? null : (decimal?)clsOutpOrder.nVisitNO;
            item.SerialNo = clsOutpOrder.strSerialNO;

            item.VisitDate = clsOutpOrder.dtVisitDate;
            item.OrderedBy = clsOutpOrder.strOrderedBy;
            item.Doctor = clsOutpOrder.strDoctor;
            item.OrderDate = clsOutpOrder.dtOrderDate;

            session.Merge(item);
            // Flush sends the merge to the database before returning, so a database error surfaces
            // in this call. The return value is 1 whenever no exception occurs.
            session.Flush();
            nReturn = 1;

            return nReturn;
        }


        /// <summary>        
        /// 加载门诊病历接口函数        
        /// 方法描述:根据HQL语句加载第一条门诊病历       
        /// </summary>        
        /// <param name="strHql">HQL语句</param>
        /// <param name="clsOutpOrder">门诊病历实体类</param>
        /// <returns>成功加载门诊病历的条数</returns>
        public int Load(string strHql, ref IHDOutpOrder clsOutpOrder)
        {
            int nReturn = 0;
            IQuery q = session.CreateQuery(strHql);
            // Every result row must be an OutpOrders entity for the typed list to succeed.
            IList<OutpOrders> ilstPatient = q.List<OutpOrders>();

            foreach (OutpOrders item in ilstPatient)
            {
                // The caller's ref is replaced only when a row exists; with no rows it keeps
                // whatever object it held, and 0 is returned.
                clsOutpOrder = new IHDOutpOrder();

                clsOutpOrder.dtOrderDate = item.OrderDate;
                clsOutpOrder.dtVisitDate = item.VisitDate;
                clsOutpOrder.nVisitNO = item.VisitNo == null ? null : (int?)item.VisitNo;
                clsOutpOrder.strDoctor = item.Doctor;
                clsOutpOrder.strOrderedBy = item.OrderedBy;
                clsOutpOrder.strPatientID = item.PatientId;
                clsOutpOrder.strSerialNO = item.SerialNo;
                // The loop stops after the first row, so the result is 0 or 1 even when the HQL
                // matches several orders.
                nReturn++;
                break;
            }
            return nReturn;
        }

        /// <summary>        
        /// 执行SQL语句接口函数        
        /// 方法描述:执行SQL语句并获取唯一结果       
        /// </summary>        
        /// <param name="strSql">SQL语句</param>
        /// <param name="result">查询结果</param>
        /// <returns>固定返回1</returns>
        public int ExecSql<T>(string strSql, ref T result)
        {
            int nRecords = 1;
            ISQLQuery q = session.CreateSQLQuery(strSql);

            // UniqueResult expects at most one row; the method returns 1 regardless of what was
            // found.
            object obj = q.UniqueResult();
            result = DataTransactionMethod.TakeUniqueResultTransfer<T>(obj);
            return nRecords;
        }


        public int FetchNewID(string strSql, ref int nID)
        {
            int nRecords = 1;
            ISQLQuery q = session.CreateSQLQuery(strSql);

            object obj = q.UniqueResult();
            // The scalar is converted as a double and then truncated toward zero into an int, e.g.
            // 42.0 gives 42.
            nID = (int)DataTransactionMethod.TakeUniqueResultTransfer<double>(obj);
            return nRecords;
        }
    }
}
