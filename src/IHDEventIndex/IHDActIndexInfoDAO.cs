using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 活动索引信息(含所属医院)数据访问对象
    /// </summary>
    public class IHDActIndexInfoDAO : BaseDAO
    {
        public IHDActIndexInfoDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// Reads the acts of native SQL that selects ACT_INDEX (alias T1) with its HOSPITAL_INDEX
        /// row; the hospital of each act comes from the row (HOSPITAL_CODE, HOSPITAL_ALIAS).
        /// Rebuilds the output list and returns the row count.
        /// </summary>
        public int Load_forEHR(string strSql, ref IHDActIndexInfoList clsListActIndexInfo)
        {
            int nRet = 0;

            IQuery query = session.CreateSQLQuery(strSql)
                .AddEntity("T1", typeof(ActIndex))
                .AddScalar("HOSPITAL_CODE", NHibernateUtil.String)
                .AddScalar("HOSPITAL_ALIAS", NHibernateUtil.String);
            IList listIndexInfo = query.List();

            clsListActIndexInfo = new IHDActIndexInfoList();
            IHDActIndexInfo clsActIndexInfo = null;
            ActIndexDAO actIndexDAO = new ActIndexDAO(session);
            foreach (object[] row in listIndexInfo)
            {
                actIndexDAO.Load((long)((ActIndex)row[0]).ActId, ref clsActIndexInfo);
                clsActIndexInfo.strHospitalID = (string)row[1];
                clsActIndexInfo.strHospitalName = (string)row[2];

                clsListActIndexInfo.Add(clsActIndexInfo);
            }
            nRet = clsListActIndexInfo.Count;
            return nRet;
        }
    }
}
