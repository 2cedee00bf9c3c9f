/*
 * Manages a ward's drug dispense request rows: deleting all of them, inserting one, or counting
 * them. Each change is flushed straight away, and the ward is bound as a query parameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    #region 药品发药申请表DAO
    /// <summary>
    /// 药品发药申请表DAO
    /// </summary>
    internal class DrugDispenseReqDAO : BaseDAO, IDrugDispenseReqDAO
    {
        internal DrugDispenseReqDAO(ISession session) : base(session) { }

        public int DeleteDrugDispense(string strWardCode)
        {
            // Deletes every request whose key ward equals strWardCode, bound as a positional
            // string parameter, and returns the number deleted.
            int iCount = session.Delete("from DrugDispenseReq m where m.Id.Ward=?", strWardCode, NHibernateUtil.String);
            session.Flush();
            return iCount;
        }

        /// <summary>
        /// 插入发药申请数据
        /// </summary>
        /// <param name="entity"></param>
        public void InsertDrugDispense(ModelMapping.DrugDispenseReq entity)
        {
            session.Save(entity);
            session.Flush();
        }

        /// <summary>        
        /// 获取发药申请明细表记录总数        
        /// </summary>        
        /// <param name="hqlCriteria">查询条件</param>        
        /// <returns>记录总数</returns>         
        public int GetDrugDispenseCount(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder sBuffer = new StringBuilder();
            // The leading space keeps "where" and the condition apart, giving "...m where
            // m.Id.Ward=:ward".
            sBuffer.Append(" m.Id.Ward=:ward");

            IQuery query = session.CreateQuery("select count(*) from DrugDispenseReq m where" + sBuffer.ToString());
            // The dictionary value goes through ToString, so any object type stored under "ward"
            // is bound as its string form.
            query.SetString("ward", hqlCriteria["ward"].ToString());
            // A missing "ward" key throws KeyNotFoundException. count(*) comes back as a long.
            int iCount = Convert.ToInt32(query.UniqueResult());
            return iCount;
        }

    }
    #endregion
}
