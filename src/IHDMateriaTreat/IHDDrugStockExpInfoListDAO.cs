/*
 * Queries drug stock rows for one storage together with the storage profile's upper level and the
 * standard drug name. SearchDrugStockExp always adds a storage filter, and adds a drug code filter
 * when that key is present. Both values are bound as named string parameters, and each row comes
 * back as an object array of the sixteen selected values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    internal class IHDDrugStockExpInfoListDAO : BaseDAO, IIHDDrugStockExpInfoListDAO
    {
        public IHDDrugStockExpInfoListDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>        
        /// 获取库存即将失效的药品        
        /// 方法描述:根据参数获取库存即将失效的药品        
        /// </summary>
        /// <param name="hqlCriteria">HQL语句条件        
        /// 格式:(key,HQL条件值)，其中key为HQL参数名，必须存在storage，可选drugcode</param>
        /// <returns>返回查询到的药品库存信息</returns>
        public IList SearchDrugStockExp(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder stBuilder = new StringBuilder();
            // The storage condition is always added, so the dictionary must contain "storage";
            // otherwise the lookup below throws KeyNotFoundException.
            stBuilder.Append(" and x.Id.Storage=:storage");
            if (hqlCriteria.ContainsKey("drugcode"))
            {
                stBuilder.Append(" and x.Id.DrugCode=:drugcode");
            }

            // Only drug names with StdIndicator=1 join in. ExpireDate is selected, but this query
            // applies no condition on it.
            IQuery q = session.CreateQuery("select x.Id.FirmId,x.Quantity,x.SupplyIndicator,x.Id.Storage,x.Id.DrugCode,x.Id.DrugSpec,x.Units,x.Id.BatchNo,x.PurchasePrice,x.Discount,x.Id.PackageSpec,x.PackageUnits,x.SubStorage,y.UpperLevel,z.Id.DrugName,x.ExpireDate from DrugStock x,DrugStorageProfile y,DrugNameDict z where x.Id.Storage = y.Id.Storage and x.Id.DrugCode=y.Id.DrugCode and x.Id.DrugSpec=y.Id.DrugSpec and x.Id.DrugCode=z.Id.DrugCode and z.StdIndicator=1" + stBuilder.ToString());
            // Values are bound as named parameters rather than spliced into the text, and ToString
            // turns whatever object was supplied into its string form.
            q.SetString("storage", hqlCriteria["storage"].ToString());
            if (hqlCriteria.ContainsKey("drugcode"))
            {
                q.SetString("drugcode", hqlCriteria["drugcode"].ToString());
            }

            return q.List();
        }
    }
}
