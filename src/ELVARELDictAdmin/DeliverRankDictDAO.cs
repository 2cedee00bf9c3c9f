/*
 * Fills the caller's deliver-rank list from an HQL query whose results are whole DeliverRankDict
 * entities. Each mapped property is converted through the DataTransactionMethod helpers, and the
 * list's final count is returned.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    public class DeliverRankDictDAO : BaseDAO,IDeliverRankDict<ModelMapping.DeliverRankDict>
    {
        public DeliverRankDictDAO(ISession session)
            : base(session)
        { }

        public int Load(string strHql, ref IHDDeliverRankInfoList clsListDeliverRankInfo)
        {
            int num = 0;
            IHDDeliverRankDict clsDeliverRankInfo;
            System.Collections.IList iter = session.CreateQuery(strHql).List();
            // The list is cleared before the null check, so a caller's old entries never survive a
            // call.
            clsListDeliverRankInfo.Clear();
            if (iter == null)
                return num;

            // Elements are cast to the mapped entity type, so a query that projects columns
            // instead of selecting the entity fails with an InvalidCastException here.
            foreach (ModelMapping.DeliverRankDict obj in iter)
                {
                    clsDeliverRankInfo = new IHDDeliverRankDict();
                    clsDeliverRankInfo.strDeliverRankCode = DataTransactionMethod.GetStrValue(obj.DeliverRankCode);
                    clsDeliverRankInfo.nSerialNo = DataTransactionMethod.GetIntValue(obj.SerialNo);
                    clsDeliverRankInfo.strDeliverRankName = DataTransactionMethod.GetStrValue(obj.DeliverRankName);
                    clsDeliverRankInfo.strInputCode = DataTransactionMethod.GetStrValue(obj.InputCode);
                    clsDeliverRankInfo.nPriority = DataTransactionMethod.GetIntValue(obj.Priority );


                    clsListDeliverRankInfo.Add(clsDeliverRankInfo);
                }
            num = clsListDeliverRankInfo.Count;
    
            return num;
        }
    }
}
