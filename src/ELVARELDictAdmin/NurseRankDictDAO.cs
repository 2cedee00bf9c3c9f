/*
 * Loads nursing-level dictionary entries from caller-supplied HQL. Each NurseRankDict entity
 * becomes an IHDRankDict holding the external rank code, the serial number, the description, the
 * input code and a validity window. The caller's list is refilled and the number of entries is
 * returned.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 护理级别字典表数据库表访问层
    /// </summary>
    public class NurseRankDictDAO : BaseDAO, INurseRankDict<ModelMapping.NurseRankDict>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="session">ISession</param>
        public NurseRankDictDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询完好的护理级别字典表数据
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListRankInfo">取得的系统护理级别信息</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDRankInfoList clsListRankInfo)
        {
            int nNum = 0;

            IList rs = session.CreateQuery(strHql).List();
            // Cleared before the null check, so a call with no results still empties the caller's
            // list; the list must already exist.
            clsListRankInfo.Clear();

            if (rs == null)
            {
                return nNum;
            }

            IHDRankDict info = null;
            // Results are cast to NurseRankDict, so the query must return whole entities.
            foreach (ModelMapping.NurseRankDict obj in rs)
            {
                info = new IHDRankDict();
                // 调用接口第三方护理级别（接口请求编码）
                info.strRankCode = DataTransactionMethod.GetStrValue(obj.RankCode);
                // 本系统护理级别的自动序号（护理级别编码）
                info.nSerialNo = DataTransactionMethod.GetIntValue(obj.SerialNo);
                // 本系统护理级别的名字
                info.strRankDiscription = DataTransactionMethod.GetStrValue(obj.RankDescription);
                // 本系统护理级别的拼音帮助码
                info.strInputCode = DataTransactionMethod.GetStrValue(obj.InputCode);
                // 该护理级别的有效开始时间
                info.dtTimeFrom = DataTransactionMethod.GetDateTimeValue(obj.TimeFrom);
                // 该护理级别的有效终止时间
                info.dtTimeTo = DataTransactionMethod.GetDateTimeValue(obj.TimeEnd);

                // Entries are added without comparing dtTimeFrom or dtTimeTo to the current time,
                // so any restriction to currently valid levels has to be in the HQL.
                clsListRankInfo.Add(info);
            }

            // Equals the number of entities returned, because the list was emptied first.
            nNum = clsListRankInfo.Count;

            return nNum;
        }
    }
}
