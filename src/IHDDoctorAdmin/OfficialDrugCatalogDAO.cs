/*
 * Runs an HQL query that yields a single scalar and passes that value back to the caller as an int
 * through a ref parameter.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// HIS_5.3.5
    /// 2014-04-15
    /// 药品目录表 药品属性信息
    /// </summary>
    public class OfficialDrugCatalogDAO : BaseDAO, IOfficialDrugCatalog<ModelMapping.OfficialDrugCatalog>
    {
        public OfficialDrugCatalogDAO(ISession session)
            : base(session)
        {

        }

        #region IOfficialDrugCatalog 成员

        #region 获取职务信息
        public int Load(string strHql, ref int nConLevel)
        {
            int nCount = 0;
            IQuery query = session.CreateQuery(strHql);
            object m_Count = query.UniqueResult();
            // The result is read as a long and then cast to int. The method's return value is the
            // local count, not this value.
            nConLevel = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(m_Count);
            return nCount;
        }
        #endregion 获取职务信息

        #endregion
    }
}
