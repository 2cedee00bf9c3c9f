/*
 * Handles multimedia library records through the session kept by BaseDAO. Lookups by serial number
 * use Get, and searches run caller-built native SQL whose rows are mapped by column position into
 * IHDMediaLibraryInfo. Serial numbers come from a caller-supplied statement. Writes are either
 * entity saves and updates that flush at once, or HQL strings that delete the matched entities or
 * run a bulk update. Integer results are row counts or 1/0 status codes.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 多媒体信息库的数据访问类
    /// </summary>
    public class MediaLibraryDAO : BaseDAO, IMediaLibrary<MediaLibrary>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_ISession">NHibernate数据库管理Session</param>
        public MediaLibraryDAO(NHibernate.ISession _ISession)
            : base(_ISession)
        { }

        /// <summary>
        /// 按序列号加载多媒体信息，不存在时返回null
        /// </summary>
        /// <param name="decSerialNo">序列号</param>
        /// <returns>多媒体信息</returns>
        public MediaLibrary Load(decimal decSerialNo)
        {
            // Get checks the session cache before the database and returns null when no row has
            // this serial number.
            return session.Get<MediaLibrary>(decSerialNo);
        }

        /// <summary>
        /// 检索病人的多媒体信息
        /// </summary>
        /// <param name="strHql">sql语句，列依次为MEDIA_TYPE,SERIAL_NO,VISIT_ID,APPLY_SHEET_NO,CLASS_TYPE,KEY_WORD,MEMO,PATIENT_ID,SRC,TITLE,ENTER_DATE,CLASS_NAME,MEDIA_NAME</param>
        /// <param name="clsListMediaLibraryInfo">输出参数:多媒体信息列表</param>
        /// <returns>查询到的记录数</returns>
        public int SearchMediaLibrary(string strHql, ref IHDMediaLibraryInfoList clsListMediaLibraryInfo)
        {
            int nRet = 0;
            // Clearing first means the list holds only this query's rows and stays empty when the
            // query finds nothing.
            clsListMediaLibraryInfo.Clear();
            // Despite the parameter name, the statement runs as native SQL; each row comes back as
            // an object array and is read through IList by column position.
            IList list = session.CreateSQLQuery(strHql).List();
            if (list != null)
            {
                foreach (IList row in list)
                {
                    IHDMediaLibraryInfo clsMediaLibraryInfo = new IHDMediaLibraryInfo();
                    // Indexes 0 to 12 must follow the column order given in the parameter comment;
                    // a reordered SELECT puts values in the wrong fields without any error.
                    clsMediaLibraryInfo.nMediaType = DataTransactionMethod.GetIntValue(row[0]);
                    clsMediaLibraryInfo.nSerialNO = DataTransactionMethod.GetIntValue(row[1]);
                    clsMediaLibraryInfo.nVisitID = DataTransactionMethod.GetIntValue(row[2]);
                    clsMediaLibraryInfo.strApplySheetNO = DataTransactionMethod.GetStrValue(row[3]);
                    clsMediaLibraryInfo.strClassType = DataTransactionMethod.GetStrValue(row[4]);
                    clsMediaLibraryInfo.strKeyWord = DataTransactionMethod.GetStrValue(row[5]);
                    clsMediaLibraryInfo.strMemo = DataTransactionMethod.GetStrValue(row[6]);
                    clsMediaLibraryInfo.strPatientID = DataTransactionMethod.GetStrValue(row[7]);
                    clsMediaLibraryInfo.strSrc = DataTransactionMethod.GetStrValue(row[8]);
                    clsMediaLibraryInfo.strTitle = DataTransactionMethod.GetStrValue(row[9]);
                    clsMediaLibraryInfo.dtEnterDate = DataTransactionMethod.GetDateTimeValue(row[10]);
                    clsMediaLibraryInfo.strClassName = DataTransactionMethod.GetStrValue(row[11]);
                    clsMediaLibraryInfo.strMediaName = DataTransactionMethod.GetStrValue(row[12]);
                    clsListMediaLibraryInfo.Add(clsMediaLibraryInfo);
                }
                // When the query returns no rows, the count is 0, the same as the nRet default.
                nRet = clsListMediaLibraryInfo.Count;
            }
            return nRet;
        }

        /// <summary>
        /// 查询多媒体序列号
        /// </summary>
        /// <param name="strHql">取序列值的sql语句</param>
        /// <param name="lSerialNo">输出参数:序列号</param>
        /// <returns>1成功，0未取到</returns>
        public int FetchMediaLibrarySerialNo(string strHql, ref long lSerialNo)
        {
            object obj = session.CreateSQLQuery(strHql).UniqueResult();
            // A null result returns 0 and leaves lSerialNo as the caller passed it.
            if (obj == null)
                return 0;
            lSerialNo = DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            return 1;
        }

        /// <summary>
        /// 插入多媒体信息
        /// </summary>
        /// <param name="entity">多媒体信息</param>
        /// <returns>1成功</returns>
        public int InsertMediaLibrary(MediaLibrary entity)
        {
            session.Save(entity);
            session.Flush();
            return 1;
        }

        /// <summary>
        /// 删除多媒体信息
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <returns>删除的记录数</returns>
        public int DeleteMediaLibrary(string strHql)
        {
            // The HQL must select whole MediaLibrary entities; each one is loaded and deleted, and
            // the flush sends the deletes before the count is returned.
            int nRet = session.Delete(strHql);
            session.Flush();
            return nRet;
        }

        /// <summary>
        /// 更新多媒体信息
        /// </summary>
        /// <param name="strHql">hql语句</param>
        /// <returns>更新的记录数</returns>
        public int UpdateMediaLibrary(string strHql)
        {
            // A bulk HQL update goes straight to the database and does not change MediaLibrary
            // objects already loaded in this session, which keep their old values.
            return session.CreateQuery(strHql).ExecuteUpdate();
        }

        /// <summary>
        /// 更新多媒体信息
        /// </summary>
        /// <param name="entity">多媒体信息</param>
        /// <returns>1成功</returns>
        public int UpdateMediaLibrary(MediaLibrary entity)
        {
            // Update attaches the detached entity to the session, and the flush writes its mapped
            // columns now.
            session.Update(entity);
            session.Flush();
            return 1;
        }
    }
}
