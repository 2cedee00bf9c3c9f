/*
 * Runs caller-written HQL and SQL against the NHibernate session passed to BaseDAO, for exam
 * templates. It loads one template, saves, deletes or merges one, runs bulk updates, lists
 * template items, checks existence and fetches a new template ID. The single-entity writes flush
 * immediately, so each change reaches the database before the method returns. Statements run
 * exactly as given, so the caller decides both the query text and the shape of its result.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    public class ExamTemplateMasterDAO:BaseDAO 
    {
        #region 构造函数
        public ExamTemplateMasterDAO(ISession session) : base(session) { }
        #endregion

        #region 基础信息

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public ModelMapping.ExamTemplateMaster Load(string strHql)
        {
            // Returns only the first row when several match. Returns null when nothing matches, or
            // when the first row is not an ExamTemplateMaster.
            IList lstResult = session.CreateQuery(strHql).List();
            if (lstResult != null && lstResult.Count > 0)
                return lstResult[0] as ModelMapping.ExamTemplateMaster;
            return null;
        }

        public void Save(ModelMapping.ExamTemplateMaster item)
        {
            session.Save(item);
            session.Flush();
        }

        public void Delete(ModelMapping.ExamTemplateMaster item)
        {
            session.Delete(item);
            session.Flush();
        }

        public int UpdateHQL(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            return query.ExecuteUpdate();
        }

        public void Update(ModelMapping.ExamTemplateMaster item)
        {
            // Merge copies the item's state onto the session's persistent instance; flushing
            // writes the change at once, as the other writes here do.
            session.Merge(item);
            session.Flush();
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so the returned count includes any
        /// earlier entries. Every row must be an ExamTemplateItems entity, or the foreach cast
        /// throws.
        /// </summary>
        public int GetExamTemplateItemList(string strHql, ref EMRS.DataModel.IHDExamTemplateItemList clsListExamTemplateItem)
        {
            int iResult = 0;
            IList lstUInfo = session.CreateQuery(strHql).List();
            if (lstUInfo == null)
                return iResult;
            EMRS.DataModel.IHDExamTemplateItem examTemplateItem;
            foreach (ModelMapping.ExamTemplateItems item in lstUInfo)
            {
                examTemplateItem = new EMRS.DataModel.IHDExamTemplateItem();
                examTemplateItem.nExamItemNo = (int?)item.Id.ExamItemNo;
                examTemplateItem.lExamTemplateID = (long?)item.Id.ExamTemplateId;
                examTemplateItem.strExamItemCode = item.ExamItemCode;
                examTemplateItem.strExamItemName = item.ExamItemName;
                examTemplateItem.strExamSubclassName = item.ExamSubclassName;
                clsListExamTemplateItem.Add(examTemplateItem);
            }
            iResult = clsListExamTemplateItem.Count;
            return iResult;
        }

        /// <summary>
        /// The query must yield a single number. A result of 3 sets bExist to true and returns 1; a
        /// result of 0 sets it to false and returns 0.
        /// </summary>
        public int ExistsExamTemplate(string strHql, ref bool bExist)
        {
            int iResult = 0;
            object obj = session.CreateQuery(strHql).UniqueResult();
            long lNumber = DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            if (lNumber > 0)
            {
                bExist = true;
                iResult = 1;
            }
            else
            {
                bExist = false;
            }
            return iResult;
        }

        /// <summary>
        /// The single value is read as a double and truncated to long, so 57.0 gives 57. The method
        /// returns 1 once it has stored the value.
        /// </summary>
        public int FetchNewExamTemplateID(string strSQL, ref long lExamTemplateID)
        {
            int iResult = 0;
            object obj = session.CreateSQLQuery(strSQL).UniqueResult();
            double examNO = DataTransactionMethod.TakeUniqueResultTransfer<double>(obj);
            lExamTemplateID = (long)examNO;
            iResult = 1;
            return iResult;
        }
     
        
        #endregion

    }
}
