/*
 * Runs caller HQL that returns ChargeTypeVsIdentity entities and collects the charge type from
 * each entity's composite id.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
   public class ChargeTypeVsIdentityDAO:BaseDAO
    {
       public ChargeTypeVsIdentityDAO(ISession session) :base (session)
        { }
       /// <summary>
       /// 查询自费或全自费的患者类型
       /// </summary>
       /// <param name="strHql"></param>
       /// <param name="strListChargeType"></param>
       /// <returns></returns>
       public int Load(string strHql, ref List<string> strListChargeType)
       {
           int nRet = 0;
           IQuery iQuery = this.session.CreateQuery(strHql);
           IList<ChargeTypeVsIdentity> iList = iQuery.List<ChargeTypeVsIdentity>();
           // The caller's list is always replaced with a new one. Earlier entries are dropped, a
           // null argument is accepted, and repeated charge types are all kept.
           strListChargeType = new List<string>();
           string strType;
           foreach (ChargeTypeVsIdentity clsDepartment in iList)
           {
               strType = string.Empty;
               strType = clsDepartment.Id.ChargeType;
               strListChargeType.Add(strType);
           }
           nRet = strListChargeType.Count;
           return nRet;
       }
    }
}
