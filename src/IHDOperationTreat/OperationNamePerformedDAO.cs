/*
 * Manages performed-operation records through the NHibernate session from BaseDAO.
 * GetOperationNamePerformed runs an HQL query and copies each OperationNamePerformed entity into
 * an IHDOperationNamePerformed in the caller's list; insert and delete flush at once so their SQL
 * runs before the method returns.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 提供基于NHibernate的OperationNamePerformed管理
    /// </summary>
    public class OperationNamePerformedDAO : BaseDAO,IOperationNamePerformedDAO
    {
        /// <summary>
        /// 初始化OperationNamePerformedDAO字段.
        /// </summary>
        /// <param name="session"></param>
        public OperationNamePerformedDAO(ISession session)
            : base(session)
        {

        }
        /// <summary>
        /// 查询病人手术和授权
        /// </summary>
        /// <param name="clsListOperationNamePerformed"></param>
        /// <returns></returns>
        public int GetOperationNamePerformed(string strHql,ref IHDOperationNamePerformedList clsListOperationNamePerformed)
        {
            int nRes = 0;
            // The caller's list is emptied first, so it must be non-null and ends up holding only
            // this query's rows.
            clsListOperationNamePerformed.Clear();
            NHibernate.IQuery query = session.CreateQuery(strHql);
            // CreateQuery parses HQL, and the typed List call expects the query to select whole
            // OperationNamePerformed entities.
            IList<OperationNamePerformed> listModel = query.List<OperationNamePerformed>();
            // This LINQ expression selects each entity unchanged, so the loop sees the same items
            // in the same order.
            var operationNamePerformedCol =
                from mod in listModel
                select mod;
           
            EMRS.DataModel.IHDOperationNamePerformed clsOperationNamePerformed;
            foreach (var obj in operationNamePerformedCol)
            {
                clsOperationNamePerformed = new EMRS.DataModel.IHDOperationNamePerformed();
                // Item number and operation number come from the composite key object Id, which
                // must be set on every entity.
                clsOperationNamePerformed.nItemNo = DataTransactionMethod.GetIntValue(obj.Id.ItemNo);
                clsOperationNamePerformed.strWoundGrade = DataTransactionMethod.GetStrValue(obj.WoundGrade);
                clsOperationNamePerformed.strOperation = DataTransactionMethod.GetStrValue(obj.Operation);
                clsOperationNamePerformed.strOperationCode = DataTransactionMethod.GetStrValue(obj.OperationCode);
                clsOperationNamePerformed.strOperationNo = DataTransactionMethod.GetStrValue(obj.Id.OperationNo);
                clsOperationNamePerformed.strOperationScale = DataTransactionMethod.GetStrValue(obj.OperationScale);
                
                clsListOperationNamePerformed.Add(clsOperationNamePerformed);
            }
            // The count equals the number of entities the query returned.
            nRes = clsListOperationNamePerformed.Count;
            return nRes;
         
        }
        /// <summary>
        /// 插入病人手术申请
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertOperationNamePerformed(OperationNamePerformed entity)
        {
            int nRes = 0;
            session.Save(entity);
            session.Flush();
            // 1 is returned only when Save and Flush both complete; any failure propagates to the
            // caller.
            nRes = 1;
            return nRes;
        }

        public int DeleteOperationNamePerformed(string strHql)
        {
            int nRes = 0;
            // ISession.Delete with a query string loads each matching entity, deletes it and
            // returns how many there were; Flush then sends the deletes.
            nRes = session.Delete(strHql);
            session.Flush();
            return nRes;
        }
    }
}
