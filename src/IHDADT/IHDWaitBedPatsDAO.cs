/*
 * Runs a caller-built native SQL string on the session from BaseDAO and returns the raw row list
 * unchanged, with no mapping.
 */
using System.Collections;

using NHibernate;


namespace DataDeal.IHDADT
{
    public class IHDWaitBedPatsDAO : BaseDAO
    {
        public IHDWaitBedPatsDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询入院登记的病人清单
        /// </summary>
        public IList Load(string strHql)
        {
            IList lst = session.CreateSQLQuery(strHql).List();
            return lst;
        }
    }
}
