/*
 * Runs caller-supplied HQL on the NHibernate session held by BaseDAO to read and write
 * ApplyCheckItem rows. GetPatBloodTestAllList turns each row into an IHDPatBloodTest and appends
 * it to the caller's list. LoadList and Load return entities, or null when nothing matches. Each
 * entity-level write flushes at once, and DeletePatBloodTest runs a bulk HQL statement.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.IHDBloodTreat
{
    public class ApplyCheckItemDAO : BaseDAO
    {
        public ApplyCheckItemDAO(ISession session)
            : base(session)
        { 
        }
        /// <summary>
        /// 获得患者血液检验全部列表
        /// </summary>
        /// <returns></returns>
        public int GetPatBloodTestAllList(string strHql, ref IHDPatBloodTestList clsListBloodTest)
        {
            int nRet = 0;
            IList lstPatBloodTest = session.CreateQuery(strHql).List();
            // The foreach casts every row to ApplyCheckItem, so the HQL must select whole
            // entities; a query that selects columns throws InvalidCastException here.
            foreach (ApplyCheckItem clsObjPatBloodTest in lstPatBloodTest)
            {
                IHDPatBloodTest clsPatBloodTest = new IHDPatBloodTest();
                clsPatBloodTest.strApplyNum = DataTransactionMethod.GetStrValue(clsObjPatBloodTest.Id.ApplyNum);
                clsPatBloodTest.strCheckName = DataTransactionMethod.GetStrValue(clsObjPatBloodTest.Id.CheckName);
                clsPatBloodTest.strCheckResult = DataTransactionMethod.GetStrValue(clsObjPatBloodTest.CheckResult);
                clsPatBloodTest.strPatientID = DataTransactionMethod.GetStrValue(clsObjPatBloodTest.PatientId);
                clsListBloodTest.Add(clsPatBloodTest);
            }
            // Items are appended, not replaced, so the count includes anything already in the
            // list; a null clsListBloodTest throws at Add.
            nRet = clsListBloodTest.Count;
            return nRet;
        }

        public List<ModelMapping.ApplyCheckItem> LoadList(string strHql)
        {
            IList lstObj = session.CreateQuery(strHql).List();
            // An empty result gives null rather than an empty list, so callers must check for
            // null.
            if (lstObj != null && lstObj.Count > 0)
                return lstObj.Cast<ApplyCheckItem>().ToList();
            return null;
        }

        public ModelMapping.ApplyCheckItem Load(string strHql)
        {
            IList lstObj = session.CreateQuery(strHql).List();
            // Only the first row is returned and any further matches are ignored.
            if (lstObj != null && lstObj.Count > 0)
                return lstObj[0] as ApplyCheckItem;
            return null;
        }

        public void InsertPatBloodTest(ModelMapping.ApplyCheckItem entity)
        {
            // Merge copies the state onto a persistent instance and inserts it if the key is not
            // found, so an existing key is updated rather than rejected; the passed object itself
            // stays detached.
            session.Merge(entity);
            session.Flush();
        }

        public void Update(ModelMapping.ApplyCheckItem entity)
        {
            session.Update(entity);
            session.Flush();
        }

        public void Merge(ModelMapping.ApplyCheckItem entity)
        {
            session.Merge(entity);
            session.Flush();
        }

        public void Delete(ModelMapping.ApplyCheckItem entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public int DeletePatBloodTest(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            // ExecuteUpdate sends the HQL as one bulk statement that bypasses the session cache
            // and returns the affected row count; no Flush is needed.
            return query.ExecuteUpdate();
        }
    }
}
