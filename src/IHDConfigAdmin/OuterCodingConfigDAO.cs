/*
 * Reads one configured external code length through an HQL query whose results must be decimal
 * values.
 */
using System.Collections;
using System.Collections.Generic; 
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;
using DataDeal;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 对外编码配置数据访问对象
    /// </summary>
    public class OuterCodingConfigDAO : BaseDAO
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public OuterCodingConfigDAO(ISession session) : base(session) { }
        /// <summary>
        /// 对应机构对外病案首页统一编码长度配置对象
        /// </summary>
        /// <param name="strHql">查询的HQL</param>
        /// <param name="nOuterCodeLength">外部编码长度</param>
        /// <returns></returns>
        public int Load(string strHql, ref int nOuterCodeLength)
        {
            int nReturn = 0;
            IList iList = session.CreateQuery(strHql).List();

            // Each result is cast to decimal. If several rows come back, the last one wins. If
            // none come back, the ref value is left as passed in and 0 is returned.
            foreach (decimal item in iList)
            {
                // The int conversion drops any fraction, so 12.9 becomes 12.
                nOuterCodeLength = (int)DataTransactionMethod.GetDecimalValue(item);
                nReturn = 1;
            }
            return nReturn;
        }
    }
} 
