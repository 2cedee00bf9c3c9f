/*
 * Data access for lab test master records: lookup by test number, save and delete with an
 * immediate flush, and three helpers that run caller-built statements for a count, a new test
 * number from native SQL, and test-number and status pairs. Results of the helper queries are
 * converted through DataTransactionMethod.
 */
using System;
using System.Collections;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验主记录DAO
    /// </summary>
    public class LabTestMasterDAO : BaseDAO
    {
        public LabTestMasterDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 按检验单号查找检验主记录
        /// </summary>
        /// <param name="id">检验单号</param>
        /// <returns>检验主记录，没有时为null</returns>
        public LabTestMaster Load(string id)
        {
            // Get returns null rather than throwing when no row has this id.
            LabTestMaster entity = session.Get<LabTestMaster>(id);
            return entity;
        }

        /// <summary>
        /// 保存检验主记录
        /// </summary>
        /// <param name="entity">检验主记录</param>
        /// <returns>保存的实体</returns>
        public LabTestMaster Save(LabTestMaster entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除检验主记录
        /// </summary>
        /// <param name="entity">检验主记录</param>
        public void Del(LabTestMaster entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 检验单号的记录数
        /// </summary>
        /// <param name="strHql">select count(*)的HQL</param>
        /// <returns>记录数</returns>
        public int ExistsLabTestNo(string strHql)
        {
            // The HQL must yield a single value such as a count, which TakeUniqueResultTransfer
            // converts to int.
            object objCount = session.CreateQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<int>(objCount);
        }

        /// <summary>
        /// 生成检验单号
        /// </summary>
        /// <param name="strSql">取序列值的SQL</param>
        /// <returns>新的检验单号</returns>
        public string FetchNewLabTestNo(string strSql)
        {
            // This is native SQL, not HQL, and its single result becomes the new test number as a
            // string.
            object objTestNo = session.CreateSQLQuery(strSql).UniqueResult();
            return DataTransactionMethod.GetStrValue(objTestNo);
        }

        /// <summary>
        /// 查询检验单状态
        /// </summary>
        /// <param name="strHql">查询语句，依次选出检验单号、检验状态</param>
        /// <param name="clsListLabResultStatusInfo">检验单状态集合</param>
        /// <returns>记录数</returns>
        public int GetLabResultStatusList(string strHql, ref IHDLabResultStatusInfoList clsListLabResultStatusInfo)
        {
            IList lstRows = session.CreateQuery(strHql).List();
            // Each row of a multi-column HQL select is an object array, read here as IList: column
            // 0 is the test number and column 1 the status, mapped through GetCharValue and
            // GetEnumValue.
            foreach (IList row in lstRows)
            {
                IHDLabResultStatusInfo clsInfo = new IHDLabResultStatusInfo();
                clsInfo.strTestNo = DataTransactionMethod.GetStrValue(row[0]);
                clsInfo.eResultStatus = DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(row[1]));
                clsListLabResultStatusInfo.Add(clsInfo);
            }
            // Items are appended without clearing the list first, so the count includes any
            // entries it already held.
            return clsListLabResultStatusInfo.Count;
        }
    }
}
