/*
 * Drug dictionary lookups through NHibernate. The caller supplies the HQL with two positional "?"
 * markers, and the method binds the values. Values are bound rather than concatenated, so no
 * escaping is needed. The query must have exactly two markers, in the order the arguments are
 * given, and the raw result list is returned without mapping.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using System.Collections;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    internal class IHDDosageInfoListDAO : BaseDAO, IIHDDosageInfoListDAO
    {
        #region Constructor
        public IHDDosageInfoListDAO(ISession session)
            : base(session)
        {
        }
        #endregion

        #region IIHDDosageInfoListDAO Members
        /// <summary>
        /// 根据药品代码、库存类别代码查询药品字典
        /// </summary>
        /// <param name="strHql">包含？的query语句。例如："from ModelMapping.DrugDict x where x.Id.DrugCode = ? and x.Storage =? "</param>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="strStorageCode">库存类别代码</param>
        /// <returns>IList</returns>
        public IList GetDrugDictByDrugCodeAndStorageCode(string strHql, string strDrugCode, string strStorageCode)
        {
            // The query text is used as given. Only the two marked positions receive values.
            IQuery oQuery = session.CreateQuery(strHql);
            // Position 0 is the first "?" in the text, so the drug code must come before the
            // storage code in the query.
            oQuery.SetParameter(0, strDrugCode);
            oQuery.SetParameter(1, strStorageCode);
            return oQuery.List();
        }

        /// <summary>
        /// 根据药品代码和规格查询药品字典
        /// </summary>
        /// <param name="strHql">包含？的query语句。</param>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="strDrugSpecAndFirmID">药品规格and生产厂商ID</param>
        /// <returns>IList</returns>
        public IList GetDrugDictByDrugCodeAndFirmID(string strHql, string strDrugCode, string strDrugSpecAndFirmID)
        {
            // Same pattern as the storage lookup. The first marker takes the drug code and the
            // second takes the spec-and-firm value.
            IQuery oQuery = session.CreateQuery(strHql);
            oQuery.SetParameter(0, strDrugCode);
            oQuery.SetParameter(1, strDrugSpecAndFirmID);
            return oQuery.List();
        }
        #endregion

    }
}
