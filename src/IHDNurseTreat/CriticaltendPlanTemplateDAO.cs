/*
 * Wraps an NHibernate session for CriticaltendPlanTemplate records. It saves and merges entities,
 * runs bulk HQL updates and deletes, returns typed HQL lists and runs single-value native SQL
 * queries. Save, Merge and Delete flush immediately, so their changes reach the database before
 * they return. TakeUniqueResult converts one scalar result to the requested type, and UniqueData
 * is its double form.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    public class CriticaltendPlanTemplateDAO : BaseDAO, ICriticaltendPlanTemplateDAO<ModelMapping.CriticaltendPlanTemplate>
    {
        public CriticaltendPlanTemplateDAO(ISession session)
            : base(session)
        {
        }
        
        /// <summary>
		/// Saves a new object.
		/// </summary>
		public ModelMapping.CriticaltendPlanTemplate Save(ModelMapping.CriticaltendPlanTemplate entity)
		{
            session.Save(entity);
			session.Flush();
			return entity;
		}
        
        /// <summary>
        /// Excute update by HQL
        /// </summary>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            // This bulk HQL update bypasses loaded entities and returns the affected row count; no
            // flush follows it.
            return query.ExecuteUpdate();
        }
        
        /// <summary>
		/// Updates an existing object.
		/// </summary>
		public void Merge(ModelMapping.CriticaltendPlanTemplate entity)
		{
            session.Merge(entity);
			session.Flush();
		}

        /// <summary>
        /// Deletes an existing object.
        /// </summary>
        public int Delete(string strHQL)
        {
            // session.Delete with a query string loads the matching entities, deletes each one and
            // returns how many were removed; the flush then writes the deletes.
            int nRet = session.Delete(strHQL);
            session.Flush();
            return nRet;
        }
        
		/// <summary>
        /// Loads entities.
        /// </summary>
        public IList<T> Load<T>(string strHSql)
        {
            return session
                .CreateQuery(strHSql)
                .List<T>();
        }
        /// <summary>
        /// 单值查询
        /// </summary>
        public double UniqueData(string strHql)
        {
            // The text runs as native SQL through TakeUniqueResult, so a query with no row or a
            // null value yields 0.
            return TakeUniqueResult<double>(strHql);
        }

        /// <summary>
        /// 提取uniqueResult查询结果
        /// </summary>
        /// <param name="sSql"></param>
        /// <returns></returns>
        public T TakeUniqueResult<T>(string sSql)
        {
            T result = default(T);

            // The query is native SQL, not HQL, so table and column names must be database names.
            object uniqueResult = session.CreateSQLQuery(sSql).UniqueResult();
            object objReturn = null;
            if (uniqueResult != null)
            {
                //如果类型和泛型一致直接返回
                if (typeof(T) == uniqueResult.GetType() || typeof(T) == typeof(object))
                {
                    return (T)uniqueResult;
                }
                else//否则转换类型
                {
                    //decimal
                    if (typeof(T) == typeof(decimal) || typeof(T) == typeof(decimal?))
                    {
                        // Each conversion goes through ToString and Parse using the current
                        // culture, so a decimal 12.5 with T double becomes Double.Parse("12.5") =
                        // 12.5.
                        objReturn = Decimal.Parse(uniqueResult.ToString());
                        return (T)objReturn;
                    }
                    //double
                    if (typeof(T) == typeof(double) || typeof(T) == typeof(double?))
                    {
                        objReturn = Double.Parse(uniqueResult.ToString());
                        return (T)objReturn;
                    }
                    //long
                    if (typeof(T) == typeof(long) || typeof(T) == typeof(long?))
                    {
                        objReturn = Int64.Parse(uniqueResult.ToString());
                        return (T)objReturn;
                    }
                    //DateTime
                    if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(DateTime?))
                    {
                        objReturn = DateTime.Parse(uniqueResult.ToString());
                        return (T)objReturn;
                    }
                    //Int32 = int可能查询会报  转换为 System.Nullable`1[System.Decimal]  msg
                    if (typeof(T) == typeof(int) || typeof(T) == typeof(int?))
                    {
                        // int.Parse accepts only whole-number text: "12" gives 12, while "3.0"
                        // throws FormatException.
                        objReturn = int.Parse(uniqueResult.ToString());
                        return (T)objReturn;
                    }
                    //字符串
                    if (typeof(T) == typeof(string))
                    {
                        objReturn = uniqueResult.ToString();
                        return (T)objReturn;
                    }
                }
            }
            // This line is reached when the result is null or T is none of the listed types, and
            // returns default(T): 0, null or DateTime.MinValue.
            return result;
        }
	}
}
