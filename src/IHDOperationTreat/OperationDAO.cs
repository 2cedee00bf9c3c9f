/*
 * Manages inpatient operation records. It fetches a new operation number from a native SQL query,
 * saves and deletes Operation entities with an immediate flush, and maps queried Operation
 * entities onto IHDPatOperationInfo objects in the caller's list.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 住院病人手术信息的数据操作类
    /// </summary>
    public class OperationDAO : BaseDAO, IOperationDAO
    {
        public OperationDAO(ISession session) : base(session) { }

        /// <summary>
        /// 获取新手术编号
        /// </summary>
        /// <param name="strHql">取序列的SQL语句</param>
        /// <param name="strOperationNo">新手术编号</param>
        /// <returns>1成功</returns>
        public int FetchNewOperationNo(string strHql, ref string strOperationNo)
        {
            int nRes = 0;
            // The text runs through CreateSQLQuery, so it is native SQL, and it must yield at most
            // one row or UniqueResult throws.
            object o = session.CreateSQLQuery(strHql).UniqueResult();
            strOperationNo = DataTransactionMethod.GetStrValue(o);
            // The return code is 1 whenever the query runs without exception. Whether a usable
            // number came back shows only in strOperationNo.
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 保存病人手术信息
        /// </summary>
        /// <param name="entity">病人手术实体</param>
        /// <returns>1成功</returns>
        public int InsertPatOperInfo(Operation entity)
        {
            int nRes = 0;
            // Flush straight after Save sends the insert now, so constraint errors such as a
            // duplicate key throw inside this call.
            session.Save(entity);
            session.Flush();
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// 删除病人手术信息
        /// </summary>
        /// <param name="strHql">带删除条件的HQL</param>
        /// <returns>删除的记录数</returns>
        public int DeletePatOperInfo(string strHql)
        {
            int nRes = 0;
            // Every entity the HQL selects is loaded and deleted, and a query matching nothing
            // returns 0.
            nRes = session.Delete(strHql);
            session.Flush();
            return nRes;
        }

        /// <summary>
        /// 病人手术信息查询
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="clsListPatOperInfo">病人手术信息列表</param>
        /// <returns>列表记录数</returns>
        public int GetPatOperInfo(string strHql, ref IHDPatOperationInfoList clsListPatOperInfo)
        {
            int nRes = 0;
            // The caller's list is emptied first, so it holds only this query's results.
            clsListPatOperInfo.Clear();
            // The typed list holds only Operation entities, so the HQL must select whole entities,
            // not projections.
            IList<Operation> list = session.CreateQuery(strHql).List<Operation>();
            foreach (Operation entity in list)
            {
                IHDPatOperationInfo clsPatOperInfo = new IHDPatOperationInfo();
                clsPatOperInfo.strPatientID = entity.Id.PatientId;
                // Key parts come from entity.Id. Visit and operation numbers pass through
                // GetIntValue, while the text and date fields are copied unchanged.
                clsPatOperInfo.nVisitID = DataTransactionMethod.GetIntValue(entity.Id.VisitId);
                clsPatOperInfo.nOperationNo = DataTransactionMethod.GetIntValue(entity.Id.OperationNo);
                clsPatOperInfo.strOperationDesc = entity.OperationDesc;
                clsPatOperInfo.strOperationCode = entity.OperationCode;
                clsPatOperInfo.strWoundGrade = entity.WoundGrade;
                clsPatOperInfo.strHeal = entity.Heal;
                clsPatOperInfo.dtOperationDate = entity.OperatingDate;
                clsPatOperInfo.strAnaesthesiaMethod = entity.AnaesthesiaMethod;
                clsPatOperInfo.strOperator = entity.Operator;
                clsPatOperInfo.strFirstAssistant = entity.FirstAssistant;
                clsPatOperInfo.strSecondAssistant = entity.SecondAssistant;
                clsPatOperInfo.strAnesthesiaDoctor = entity.AnesthesiaDoctor;
                clsListPatOperInfo.Add(clsPatOperInfo);
            }
            // Returns how many operations were mapped, equal to the query's row count.
            nRes = clsListPatOperInfo.Count;
            return nRes;
        }
    }
}
