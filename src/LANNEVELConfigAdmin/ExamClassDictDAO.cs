/*
 * Loads the whole examination class dictionary with a fixed HQL query, copies each row into the
 * data model's exam class list and returns the count.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;
using LANNEVELExamClassList = EMRS.DataModel.IHDExamClassList;
using LANNEVELExamClass = EMRS.DataModel.IHDExamClass;

namespace DataDeal.LANNEVELConfigAdmin
{
    public class ExamClassDictDAO : BaseDAO
    {

        #region 构造方法
        public ExamClassDictDAO(ISession session)
            : base(session)
        {
        }
        #endregion
        #region 数据操作

        /// <summary>
        /// 加载指定的记录
        /// </summary>
        /// <param name="clsListExamClass">检查类型字典列表</param>
        /// <returns>加载记录个数</returns>
        public int Load(ref LANNEVELExamClassList clsListExamClass)
        {
            int nRet = 0;

            // The query has no filter or ordering, so every row comes back in whatever order the
            // database returns.
            IQuery query = session.CreateQuery("from ExamClassDict");
            IList<ExamClassDict> list = query.List<ExamClassDict>();
            // The caller's list is replaced with a new one, so an empty table gives an empty list
            // and 0.
            clsListExamClass = new LANNEVELExamClassList();

            foreach (ExamClassDict clsItem in list)
            {
                LANNEVELExamClass clsTmpItem = new LANNEVELExamClass();
                // A missing serial number stays null rather than becoming zero.
                clsTmpItem.nSerialNo = (clsItem.SerialNo==null)?null:(int?)clsItem.SerialNo;
                clsTmpItem.strInputCode = clsItem.InputCode;
                clsTmpItem.strExamClassName = clsItem.ExamClassName;
                clsTmpItem.strExamClassCode = clsItem.ExamClassCode;
                clsListExamClass.Add(clsTmpItem);
            }

            nRet = clsListExamClass.Count;
            return nRet;
        }
        #endregion
    }
}
