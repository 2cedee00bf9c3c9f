/*
 * Loads business event log rows joined with patient, user, computer, department and operation
 * dictionaries, returned as untyped row lists. Both Load methods add an optional condition from
 * GetHqlStr to the fixed _select query, then bind parameters through FillQueryParams. As written,
 * GetHqlStr yields empty text and FillQueryParams does nothing, so the query dictionary has no
 * effect. Counting and every write member throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;
using NHibernate;

namespace DataDeal.IHDDBUserAgent
{
    public class IHDBusinessLogInfoExListDAO : BaseDAO, IDAO<IList>
    {
        /// <summary>
        /// Each result row holds ten objects in select order, from patMasterIndex through computer.
        /// The (+) markers put the department and operation-dictionary sides on the optional side
        /// of an Oracle-style outer join. Users, computers, detail logs and patients must match.
        /// </summary>
        const string _select =
                            @"select patMasterIndex,businessEventDetailLog,
                                        businessEventMasterLog,businessOperateDictA,businessOperateDictB,deptDictA,deptDictB,deptDictC,users,computer 
                                        from PatMasterIndex patMasterIndex,BusinessEventDetailLog businessEventDetailLog,
                                        BusinessEventMasterLog businessEventMasterLog,BusinessOperateDict businessOperateDictA,
                                        BusinessOperateDict businessOperateDictB,DeptDict deptDictA,DeptDict deptDictB,
                                        DeptDict deptDictC,Users users,Computer  computer 
                                        where businessEventMasterLog.UserId=users.UserId and 
                                        users.UserDept=deptDictA.DeptCode(+) and 
                                        businessEventMasterLog.ComputerId=computer.ComputerId and 
                                        computer.DeptCode=deptDictB.DeptCode(+) and 
                                        computer.WardCode=deptDictC.DeptCode(+) and 
                                        businessEventMasterLog.BusinessOperateId=businessOperateDictA.BusinessOperateId(+) and 
                                        businessEventMasterLog.ClientId=businessEventDetailLog.ClientId and 
                                        businessEventDetailLog.BusinessOperateId=businessOperateDictB.BusinessOperateId(+) and 
                                        businessEventDetailLog.PatientId=patMasterIndex.PatientId";

        public IHDBusinessLogInfoExListDAO(ISession session) : base(session) { }
        public IList Load(Dictionary<string, object> queryInfo)
        {
            string where = GetHqlStr(queryInfo);
            // Adds " where " only when GetHqlStr returns text. Since it returns the empty string,
            // _select runs exactly as written.
            IQuery query = session.CreateQuery(_select + (where.Length > 0 ? " where " + where : ""));
            FillQueryParams(ref query, queryInfo);

            return query.List();
        }

        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sbHql = new StringBuilder();

            return sbHql.ToString();
        }

        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
        }

        #region IDAO<IList> 成员

        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callers holding the object as IDAO&lt;IList&gt; reach this version. It joins any
        /// condition with " and " and returns a typed list of rows instead of the plain IList.
        /// </summary>
        IList<IList> IDAO<IList>.Load(Dictionary<string, object> hqlCriteria)
        {
            string where = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery(_select + (where.Length > 0 ? " and " + where : ""));
            FillQueryParams(ref query, hqlCriteria);

            return query.List<IList>();
        }

        public IList Save(IList entity)
        {
            throw new NotSupportedException();
        }

        public IList Update(IList entity)
        {
            throw new NotSupportedException();
        }

        public void Del(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public void Del(IList entity)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
