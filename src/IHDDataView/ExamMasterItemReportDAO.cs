/*
 * Deletes, reads and saves exam report items through the NHibernate session. Del and Save flush
 * straight away, so their changes reach the database before they return; Load runs native SQL
 * rather than HQL and appends one IHDExamMasterItemReport per row to the caller's list.
 */
using System.Collections;
using NHibernate;
using NHibernate.Cfg;

using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDataView
{
    public class ExamMasterItemReportDAO : BaseDAO
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public ExamMasterItemReportDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 删除数据集合
        /// </summary>
        /// <param name="strQry"></param>
        /// <returns></returns>
        public int Del(string strQry)
        {
            // ISession.Delete with a string runs it as an HQL query, deletes each object it
            // returns and gives back how many were deleted.
            int nRetval = session.Delete(strQry);
            session.Flush();
            return nRetval;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="clsListExamMasterItemReport"></param>
        public int Load(string strSQL, ref IHDExamMasterItemReportList clsListExamMasterItemReport)
        {
            int nRet = 0;
            // CreateSQLQuery takes plain SQL, so table and column names must be the database's,
            // not the mapped class names.
            IList results = this.session.CreateSQLQuery(@strSQL).List();

            if (results == null)
                return nRet;

            IHDExamMasterItemReport clsExamMasterItemReport;

            // The list is not cleared first, so rows are appended to existing items and the
            // returned count includes them; each row must supply thirteen columns in the order
            // read below.
            foreach (IList result in results)
            {
                clsExamMasterItemReport = new IHDExamMasterItemReport();

                #region 数据集合的赋值
                clsExamMasterItemReport.lReportNo = DataTransactionMethod.GetLongValue(result[0]);
                clsExamMasterItemReport.strExamNo = DataTransactionMethod.GetStrValue(result[1]);
                clsExamMasterItemReport.strExamPara = DataTransactionMethod.GetStrValue(result[2]);
                clsExamMasterItemReport.strDescription = DataTransactionMethod.GetStrValue(result[3]);
                clsExamMasterItemReport.strImpression = DataTransactionMethod.GetStrValue(result[4]);
                clsExamMasterItemReport.strRecommendation = DataTransactionMethod.GetStrValue(result[5]);
                // The abnormal flag arrives as a character and is turned into a boolean by
                // CIHDDBAccessMethod.ChangebIsAbnormal.
                clsExamMasterItemReport.bIsAbnormal = CIHDDBAccessMethod.ChangebIsAbnormal(DataTransactionMethod.GetCharValue(result[6]));
                clsExamMasterItemReport.strMemo = DataTransactionMethod.GetStrValue(result[7]);
                clsExamMasterItemReport.strFirstMediaType = DataTransactionMethod.GetStrValue(result[8]);
                clsExamMasterItemReport.strFirstPath = DataTransactionMethod.GetStrValue(result[9]);
                clsExamMasterItemReport.strSecondMediaType = DataTransactionMethod.GetStrValue(result[10]);
                clsExamMasterItemReport.strSecondPath = DataTransactionMethod.GetStrValue(result[11]);
                clsExamMasterItemReport.strDataType = DataTransactionMethod.GetStrValue(result[12]);
                #endregion

                clsListExamMasterItemReport.Add(clsExamMasterItemReport);
            }
            nRet = clsListExamMasterItemReport.Count;
            return nRet;
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity"></param>
        public ExamMasterItemReport Save(ExamMasterItemReport entity)
        {
            // Returns the same instance it was given, after Save has attached it and Flush has
            // written it.
            session.Save(entity);
            session.Flush();

            return entity;
        }
    }
}
