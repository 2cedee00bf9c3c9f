/*
 * Maps between the LANNEVELCareReport transfer object and the CareReport entity, whose composite
 * key is patient, visit and item number. It saves, updates and queries those entities through the
 * NHibernate session, flushing after each write.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.LANNEVELCareTreat
{
    /// <summary>
    /// 护理记录单数据访问类
    /// </summary>
    public class CareReportDAO : BaseDAO
    {
        public CareReportDAO(ISession session)
            : base(session)
        {
        }

        private static CareReport ConverToEntity(LANNEVELCareReport clsCareReport)
        {
            CareReport entity = new CareReport();
            entity.Id = new CareReportId();
            entity.Id.PatientId = clsCareReport.strPatientID;
            // nVisitID and nItemNo must have values, because .Value on a null throws
            // InvalidOperationException before anything reaches the session. Both are cast to
            // decimal for the key.
            entity.Id.VisitId = (decimal)clsCareReport.nVisitID.Value;
            entity.Id.ItemNo = (decimal)clsCareReport.nItemNo.Value;
            entity.DocumentType = clsCareReport.strDocumentType;
            entity.DocumentIdentify = clsCareReport.strDocumentIdentify;
            return entity;
        }

        /// <summary>
        /// 新增一条护理记录
        /// </summary>
        /// <param name="clsCareReport">护理记录</param>
        /// <returns>成功返回1</returns>
        public int Save(LANNEVELCareReport clsCareReport)
        {
            // Failures come out as exceptions; the method never returns anything but 1.
            session.Save(ConverToEntity(clsCareReport));
            session.Flush();
            return 1;
        }

        /// <summary>
        /// 修改一条护理记录
        /// </summary>
        /// <param name="clsCareReport">护理记录</param>
        /// <returns>成功返回1</returns>
        public int Update(LANNEVELCareReport clsCareReport)
        {
            // Update attaches a freshly built entity, so the session must not already hold another
            // instance with the same key, or NHibernate throws NonUniqueObjectException.
            session.Update(ConverToEntity(clsCareReport));
            session.Flush();
            return 1;
        }

        /// <summary>
        /// 按HQL查询护理记录，追加到列表中
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="clsListCareReport">护理记录列表</param>
        /// <returns>查到的记录数</returns>
        public int Load(string strHql, ref LANNEVELCareReportList clsListCareReport)
        {
            IList<CareReport> list = session.CreateQuery(strHql).List<CareReport>();
            foreach (CareReport entity in list)
            {
                LANNEVELCareReport clsCareReport = new LANNEVELCareReport();
                clsCareReport.strPatientID = DataTransactionMethod.GetStrValue(entity.Id.PatientId);
                clsCareReport.nVisitID = DataTransactionMethod.GetIntValue(entity.Id.VisitId);
                clsCareReport.nItemNo = DataTransactionMethod.GetIntValue(entity.Id.ItemNo);
                clsCareReport.strDocumentType = DataTransactionMethod.GetStrValue(entity.DocumentType);
                clsCareReport.strDocumentIdentify = DataTransactionMethod.GetStrValue(entity.DocumentIdentify);
                clsListCareReport.Add(clsCareReport);
            }
            // This is the number of rows from this query, not the size of the list, which may
            // already hold earlier entries.
            return list.Count;
        }

        /// <summary>
        /// 按HQL取最大的ItemNo，没有记录时为0
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="nItemNo">最大ItemNo</param>
        /// <returns>成功返回1</returns>
        public int GetMaxItemNo(string strHql, ref int nItemNo)
        {
            // UniqueResult allows at most one result row, so the HQL must be an aggregate such as
            // a max; more rows throw.
            object obj = session.CreateQuery(strHql).UniqueResult();
            nItemNo = DataTransactionMethod.TakeUniqueResultTransfer<int>(obj);
            return 1;
        }
    }
}
