/*
 * Runs caller-built HQL for drug dispensing lists through the session. Both search methods execute
 * the given query unchanged and return NHibernate's untyped result list. The department and
 * patient variants differ only in which query the caller passes.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDMateriaTreat
{
    internal class IHDDrugDispenseListDAO : BaseDAO, IIHDDrugDispenseListDAO
    {
        public IHDDrugDispenseListDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>        
        /// 根据病区查询药品发药清单        
        /// 方法描述:根据参数查询药品发药清单        
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <returns>返回查询到的药品发药清单</returns>                
        public IList SearchDrugDispenseListByDept(string strHql)
        {
            // No filter is added here; the HQL alone decides which dispensing rows are returned
            // and what shape they have.
            IQuery q = session.CreateQuery(strHql);
            return q.List();
        }

        /// <summary>        
        /// 根据病人住院号查询药品发药清单        
        /// 方法描述:根据参数查询药品发药清单        
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <returns>返回查询到的药品发药清单</returns>                
        public IList SearchDrugDispenseListByPID(string strHql)
        {
            // Same steps as the department search; the row shape depends entirely on the caller's
            // select clause.
            IQuery q = session.CreateQuery(strHql);
            return q.List();
        }
    }
}
