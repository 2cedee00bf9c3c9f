using System.Collections;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 手术字典数据访问类
    /// </summary>
    public class OperationDictDAO : BaseDAO, IOperationDict<OperationDict>
    {
        public OperationDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 根据手术名称取得手术代码。The HQL selects one column; with several rows the first one
        /// wins, and 1 comes back only when a non-empty code was found.
        /// </summary>
        public int Load(string strHql, ref string strOperationCode)
        {
            return LoadFirst(strHql, ref strOperationCode);
        }

        /// <summary>
        /// 根据手术代码取得手术规模。
        /// </summary>
        public int GetOpScaleByOpCode(string strHql, ref string strOperationScale)
        {
            return LoadFirst(strHql, ref strOperationScale);
        }

        /// <summary>
        /// 根据手术名称取得手术规模。
        /// </summary>
        public int GetOperationScaleByName(string strHql, ref string strOperationScale)
        {
            return LoadFirst(strHql, ref strOperationScale);
        }

        /// <summary>
        /// Writes the first value of a one-column query into the ref string; no row writes null.
        /// </summary>
        private int LoadFirst(string strHql, ref string strValue)
        {
            int nRet = 0;
            IList list = session.CreateQuery(strHql).List();
            strValue = (list == null || list.Count == 0) ? null : DataTransactionMethod.GetStrValue(list[0]);
            if (!string.IsNullOrEmpty(strValue))
                nRet = 1;
            return nRet;
        }
    }
}
