/*
 * Reads a patient's medical record file index rows with one parameterised native SQL query and
 * maps each row by position into IHDDBMrFileIndex objects. The visit filter is optional, and it
 * has to be added to the SQL and bound together.
 */
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历文件索引数据访问类
    /// </summary>
    public class MrFileIndexInfoListDAO : BaseDAO, IMrFileIndexInfoListDAO
    {
        public MrFileIndexInfoListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 获取病人的病历文件索引，给出住院次数时只取该次住院的，按住院次数、文件序号排序
        /// </summary>
        /// <param name="clsMrFileIndexQry">查询条件</param>
        /// <returns>病历文件索引列表</returns>
        public IHDDBMrFileIndexList GetMrFileIndexInfo(IHDMrFileIndexQry clsMrFileIndexQry)
        {
            // The visit clause and the SetInt32 call below share the same null test, so :visitid
            // is bound exactly when it appears in the SQL. For example, nVisitID = 3 yields only
            // visit 3, while null yields every visit, ordered by visit and then by file number.
            IQuery query = session.CreateSQLQuery("select PATIENT_ID,VISIT_ID,FILE_NO,FILE_NAME,TOPIC,CREATOR_ID,CREATE_DATE_TIME from MR_FILE_INDEX where PATIENT_ID=:patientid"
                                                + (clsMrFileIndexQry.nVisitID != null ? " and VISIT_ID=:visitid" : "")
                                                + " order by VISIT_ID,FILE_NO");
            query.SetString("patientid", clsMrFileIndexQry.strPatientID);
            if (clsMrFileIndexQry.nVisitID != null)
                query.SetInt32("visitid", clsMrFileIndexQry.nVisitID.Value);

            IHDDBMrFileIndexList clsListMrFileIndex = new IHDDBMrFileIndexList();
            foreach (object[] row in query.List())
            {
                IHDDBMrFileIndex clsMrFileIndex = new IHDDBMrFileIndex();
                // Indexes 0 to 6 follow the order of the select list, so adding or reordering
                // columns means changing these indexes too.
                clsMrFileIndex.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsMrFileIndex.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsMrFileIndex.nFileNo = DataTransactionMethod.GetIntValue(row[2]);
                clsMrFileIndex.strFileName = DataTransactionMethod.GetStrValue(row[3]);
                clsMrFileIndex.strTopic = DataTransactionMethod.GetStrValue(row[4]);
                clsMrFileIndex.strCreatorID = DataTransactionMethod.GetStrValue(row[5]);
                clsMrFileIndex.dtCreateDateTime = DataTransactionMethod.GetDateTimeValue(row[6]);
                clsListMrFileIndex.Add(clsMrFileIndex);
            }
            return clsListMrFileIndex;
        }
    }
}
