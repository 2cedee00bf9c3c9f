/*
 * Inserts ExamItems entities with an immediate flush and loads them through caller HQL into
 * IHDPatExamItem items. The item number and costs are converted through the DataTransactionMethod
 * helpers.
 */
using System.Collections;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查项目数据访问
    /// </summary>
    public class ExamItemsDAO : BaseDAO
    {
        public ExamItemsDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 插入检查项目
        /// </summary>
        /// <param name="item"></param>
        public void Save(ExamItems item)
        {
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 查询检查项目
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="clsListPatExamItem">检查项目列表</param>
        /// <returns>检查项目数量</returns>
        public int Load(string strHql, ref IHDPatExamItemList clsListPatExamItem)
        {
            int nResult = 0;
            IList lstExamItems = session.CreateQuery(strHql).List();
            // Clearing happens before the null check, so a null result leaves the caller with an
            // empty list and a return of 0. The list itself must be non-null.
            clsListPatExamItem.Clear();
            if (lstExamItems == null)
                return nResult;
            foreach (ExamItems item in lstExamItems)
            {
                IHDPatExamItem clsPatExamItem = new IHDPatExamItem();
                clsPatExamItem.strExamNo = item.Id.ExamNo;
                // Item number and costs go through conversion helpers into int and double. The
                // other fields are copied as they are.
                clsPatExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(item.Id.ExamItemNo);
                clsPatExamItem.strExamItem = item.ExamItem;
                clsPatExamItem.strExamItemCode = item.ExamItemCode;
                clsPatExamItem.dCosts = DataTransactionMethod.GetDoubleValue(item.Costs);
                clsPatExamItem.strExamSubClass = item.ExamSubClass;
                clsListPatExamItem.Add(clsPatExamItem);
            }
            nResult = clsListPatExamItem.Count;
            return nResult;
        }
    }
}
