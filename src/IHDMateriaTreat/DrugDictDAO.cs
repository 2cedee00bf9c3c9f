/*
 * Reads DrugDict through criteria passed as a dictionary whose keys name query parameters.
 * GetDrugDose needs drugcode and returns distinct spec and unit pairs. GetDrugDict adds one where
 * clause per known key and binds every entry by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 药品字典DAO: reads DrugDict by named criteria.
    /// </summary>
    internal class DrugDictDAO : BaseDAO, IDrugDictDAO
    {
        public DrugDictDAO(ISession session)
            : base(session)
        {

        }

        #region IDrugDictDAO 成员

        /// <summary>
        /// 药品规格和计量单位
        /// </summary>
        /// <param name="hqlCriteria">查询条件, 必须存在drugcode</param>
        /// <returns>每行为药品规格和计量单位</returns>
        public IList GetDrugDose(Dictionary<string, object> hqlCriteria)
        {
            IQuery q = session.CreateQuery("select distinct m.Id.DrugSpec,m.Units from DrugDict m where m.Id.DrugCode=:drugcode");
            // A missing drugcode key throws from the dictionary indexer. The value is bound as its
            // string form.
            q.SetString("drugcode", hqlCriteria["drugcode"].ToString());
            return q.List();
        }

        /// <summary>
        /// 药品字典信息
        /// </summary>
        /// <param name="hqlCriteria">查询条件, 可选drugcode、drugspec、drugname、drugindicator；
        /// inputcode为排除的输入码(like模式)</param>
        /// <returns>药品字典实体列表</returns>
        public IList<DrugDict> GetDrugDict(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder stBuilder = new StringBuilder();
            // Keys are matched with the dictionary's comparer, so with the default comparer
            // drugCode would add no clause. An empty dictionary yields all rows.
            if (hqlCriteria.ContainsKey("drugcode"))
            {
                stBuilder.Append(" and m.Id.DrugCode=:drugcode");
            }
            if (hqlCriteria.ContainsKey("drugspec"))
            {
                stBuilder.Append(" and m.Id.DrugSpec=:drugspec");
            }
            if (hqlCriteria.ContainsKey("drugname"))
            {
                stBuilder.Append(" and m.DrugName=:drugname");
            }
            if (hqlCriteria.ContainsKey("drugindicator"))
            {
                stBuilder.Append(" and m.Id.DrugIndicator=:drugindicator");
            }
            if (hqlCriteria.ContainsKey("inputcode"))
            {
                // The value is a like pattern of input codes to exclude, so %AB% drops every entry
                // whose input code contains AB.
                stBuilder.Append(" and m.InputCode not like :inputcode");
            }

            IQuery q = session.CreateQuery("from DrugDict m where 1=1" + stBuilder.ToString());
            // Every entry is bound by its key, so the dictionary may hold only these five keys,
            // and each needs a matching clause above.
            foreach (KeyValuePair<string, object> one in hqlCriteria)
            {
                q.SetParameter(one.Key, one.Value);
            }
            return q.List<DrugDict>();
        }

        #endregion
    }
}
