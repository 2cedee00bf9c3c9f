/*
 * Runs an SQL string supplied by the caller through the NHibernate session and returns the raw
 * result list without any mapping.
 */
using System.Collections.Generic;
using NHibernate;
using System.Collections;
using ModelMapping;
using EMRS.DataModel;
using System.ServiceModel.Configuration;

namespace DataDeal.IHDADT
{
    public class IHDWaitBedPatsListDAO : BaseDAO
    {
        public IHDWaitBedPatsListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 根据查询语句读取患者信息
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <returns>查询结果</returns>
        public IList Load(string strHql)
        {
            // CreateSQLQuery treats the text as native SQL, not HQL. With no entity mapping, each
            // row comes back as a scalar value or an object array, which the caller must unpack
            // itself.
            return session.CreateSQLQuery(strHql).List();
        }
    }
}
