/*
 * Reads the newest application version and its package location from the first row of a
 * caller-supplied HQL query.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELConfigAdmin
{
    public class AppUpdateDAO : BaseDAO
    {

        #region 构造方法
        public AppUpdateDAO(ISession session)
            : base(session)
        {
        }
        #endregion

        /// <summary>
        /// 加载指定的记录
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="strNewVer">新版本</param>
        /// <param name="strPackagePath">服务器路径</param>
        /// <returns>加载的记录数</returns>
        public int Load(string strHql, ref string strNewVer, ref string strPackagePath)
        {
            int nRet = 0;

            // Each result row must be a projection of at least two columns; a value that is not a
            // string comes back as null through the as cast.
            System.Collections.IList list = session.CreateQuery(strHql).List();

            foreach (System.Collections.IList item in list)
            {
                strNewVer = item[0] as string;
                strPackagePath = item[1] as string;
                // Only the first row is read; with no rows nRet stays 0 and both ref values keep
                // their input.
                nRet = 1;
                break;
            }
            return nRet;

        }
    }
}
