/*
 * Runs a SQL query supplied by the caller and turns each result row into an IHDOutpPrescStorage
 * entry. Columns 0, 1 and 2 of each row are read as storage code, name and type. They are first
 * put into a DrugStorageDept and then copied into the business model, which is added to the
 * caller's list.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 出诊方案数据存取操作类
    /// </summary>
    public class IHDOutpPrescStorageDAO : BaseDAO
    {
        #region 构造器

        /// <summary>
        /// 出诊方案数据存取操作类构造函数
        /// </summary>
        /// <param name="session"></param>
        public IHDOutpPrescStorageDAO(ISession session)
            : base(session)
        { }


        #endregion


        #region 公共方法

        /// <summary>
        /// 加载药房的数据
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="clsListOutpPrescStorage"></param>
        /// <returns></returns>
        public int Load(string strSql, ref IHDOutpPrescStorageList clsListOutpPrescStorage)
        {
            int iRecordCount = 0;
            // Each row is read by column position, so the query must select code, name and type in
            // that order.
            IList objRecordSets = session.CreateSQLQuery(strSql).List();
            // The ref list is always replaced by a new one, so any entries the caller passed in
            // are dropped rather than added to.
            clsListOutpPrescStorage = new IHDOutpPrescStorageList();
            DrugStorageDept dpt;
            IHDOutpPrescStorage clsOutpPrescStorage;
            foreach (IList obj in objRecordSets)
            {
                dpt = new DrugStorageDept();
                dpt.StorageCode = DataTransactionMethod.GetStrValue(obj[0]);
                dpt.StorageName = DataTransactionMethod.GetStrValue(obj[1]);
                dpt.StorageType = DataTransactionMethod.GetStrValue(obj[2]);

                //--store data to bizz model
                clsOutpPrescStorage = new IHDOutpPrescStorage();
                clsOutpPrescStorage.strStorageCode = dpt.StorageCode;
                clsOutpPrescStorage.strStorageName = dpt.StorageName;
                clsOutpPrescStorage.strStorageType = dpt.StorageType;

                clsListOutpPrescStorage.Add(clsOutpPrescStorage);
            }

            // The return value equals the number of rows the query produced, or 0 for an empty
            // result.
            iRecordCount = clsListOutpPrescStorage.Count;
            return iRecordCount;
        }
        #endregion
    }
}
