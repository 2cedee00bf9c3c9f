/*
 * Reads the billing-by-order setting with a single-result HQL query and writes it, converted to
 * int, into the ref argument. The return value is always 0, so callers take the setting from the
 * ref argument only.
 */
using System;

using NHibernate;

using DataDeal;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 按医嘱计费设置数据访问类
    /// </summary>
    public class IHDBillingByOrderDAO : BaseDAO, IIHDBillingByOrder<ClinicItemDict>
    {
        public IHDBillingByOrderDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 查询按医嘱计费设置值
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="nBillingByOrder">按医嘱计费设置值</param>
        /// <returns>返回0</returns>
        public Int32 Load(string strHql, ref int nBillingByOrder)
        {
            Int32 nCount = 0;
            object objResult = session.CreateQuery(strHql).UniqueResult();
            nBillingByOrder = DataTransactionMethod.TakeUniqueResultTransfer<int>(objResult);
            return nCount;
        }
    }
}
