/*
 * Loads exam subclass dictionary rows with caller-supplied HQL. Each row becomes an
 * IHDExamSubClass in a new list that replaces the caller's list, and the method returns the list's
 * size.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
     /// <summary>
     /// 辅检子类字典相关操作DAO
     /// </summary>
    public class ExamSubclassDictDAO : BaseDAO
    {
        public ExamSubclassDictDAO(ISession session)
            : base(session)
        {
        }
        /// <summary>
        /// 获得辅检子类字典信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListExamSubClass"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDExamSubClassList clsListExamSubClass)
        {
            int nRet = 0;

            IQuery hqlQuery = session.CreateQuery(strHql);

            IList<ExamSubclassDict> listExamSubClass = hqlQuery.List<ExamSubclassDict>();

            // A fresh list is assigned, so the caller's original list, which may be null, is
            // discarded.
            clsListExamSubClass = new IHDExamSubClassList();

            foreach (var itemExamSubClass in listExamSubClass)
            {
                IHDExamSubClass itemClsExamSubClass = new IHDExamSubClass();
                // SerialNo is cast to int?, and a null value stays null.
                itemClsExamSubClass.nSerialNo = itemExamSubClass.SerialNo == null ? null : new int?((int)itemExamSubClass.SerialNo);
                // Null input code and class names become "", so consumers always receive non-null
                // text.
                itemClsExamSubClass.strInputCode = (itemExamSubClass.InputCode == null ? "" : itemExamSubClass.InputCode);
                itemClsExamSubClass.strExamClassName = (itemExamSubClass.Id.ExamClassName == null ? "" : itemExamSubClass.Id.ExamClassName);
                itemClsExamSubClass.strExamSubClassName = (itemExamSubClass.Id.ExamSubclassName == null ? "" : itemExamSubClass.Id.ExamSubclassName);
                clsListExamSubClass.Add(itemClsExamSubClass);
            }

            nRet = clsListExamSubClass.Count;

            return nRet;
        }
    }
}
