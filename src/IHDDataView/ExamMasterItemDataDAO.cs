/*
 * Reads, saves and deletes ExamMasterItemData rows through an NHibernate session and copies query
 * results into the IHDExamMasterItemData list model. Saving and deleting flush the session
 * immediately, and new serial numbers come from a native SQL statement that the caller supplies.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    public class ExamMasterItemDataDAO:BaseDAO
    {
        public ExamMasterItemDataDAO(ISession session)
            : base(session)
        {

        }

        public int Load(string strHql, ref IHDExamMasterItemDataList clsListExamMasterItemData)
        {
            int nTotalCount = 0;
            IQuery query = session.CreateQuery(strHql);

            IList<ModelMapping.ExamMasterItemData> list = query.List<ModelMapping.ExamMasterItemData>();

            // The caller's variable is replaced with a new list through ref, so the list object
            // that was passed in is not filled.
            clsListExamMasterItemData = new IHDExamMasterItemDataList();

            foreach (ModelMapping.ExamMasterItemData item in list)
            {
                IHDExamMasterItemData clsExamMasterItemData = new IHDExamMasterItemData();

                clsExamMasterItemData.strDataType=item.DataType;
                clsExamMasterItemData.strDicomModality=item.DicomModality;
                clsExamMasterItemData.strExamNo=item.ExamNo;
                clsExamMasterItemData.strFirstMediaType=item.FirstMedia;
                clsExamMasterItemData.strFirstPath=item.FirstPath;
                clsExamMasterItemData.strPatientLocalID=item.PatientLocalId;
                clsExamMasterItemData.strSecondMediaType=item.SecondMedia;
                clsExamMasterItemData.strSecondPath=item.SecondPath;
                clsExamMasterItemData.lSerialNo=(long)item.SerialNo;

                clsListExamMasterItemData.Add(clsExamMasterItemData);
            }

            // Each returned row adds exactly one entry, so this count equals the number of rows
            // the query produced.
            nTotalCount=clsListExamMasterItemData.Count ;

            return nTotalCount;
            
        }

        /// <summary>
        /// 保存病人检查项目关联存储数据
        /// </summary>
        /// <param name="item"></param>
        public void Save(ModelMapping.ExamMasterItemData item)
        {
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 分配检查条目数据序列号
        /// </summary>
        /// <param name="strSQL">序列查询语句</param>
        /// <returns>序列号</returns>
        public long FetchNewExamItemDataSerialNo(string strSQL)
        {
            object obj = session.CreateSQLQuery(strSQL).UniqueResult();
            // The single scalar from the query is converted to long by TakeUniqueResultTransfer;
            // UniqueResult throws if the SQL returns more than one row.
            return ModelMapping.DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
        }

        /// <summary>
        /// 删除HQL查询到的病人检查数据关联项
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <returns>删除的记录数</returns>
        public int DeleteExamMasterItemData(string strHql)
        {
            // Delete with a query string loads every object the HQL matches, deletes each one and
            // returns how many there were; Flush then writes the deletes.
            int count = session.Delete(strHql);
            session.Flush();
            return count;
        }
   
    }
}
