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
            IHDActIndexInfo clsActIndexInfo;
            foreach (object[] row in listIndexInfo)
            {
                ActIndex modelActIndexInfo = (ActIndex)row[0];
                clsActIndexInfo = new IHDActIndexInfo();
                clsActIndexInfo.lActID = (long)modelActIndexInfo.ActId;
                clsActIndexInfo.strActClassCode = modelActIndexInfo.ActClassCode;
                clsActIndexInfo.strActSubClassCode = modelActIndexInfo.ActSubclassCode;
                clsActIndexInfo.strActCode = modelActIndexInfo.ActCode;
                clsActIndexInfo.strActDepict = modelActIndexInfo.ActDepict;
                clsActIndexInfo.dtActTime = modelActIndexInfo.ActTime;
                clsActIndexInfo.dtActRecordTime = modelActIndexInfo.ActRecordTime;
                clsActIndexInfo.dtActLastModifyTime = modelActIndexInfo.ActLastModifyTime;
                clsActIndexInfo.strSubjectID = modelActIndexInfo.SubjectId;
                clsActIndexInfo.strSubject = modelActIndexInfo.Subject;
                clsActIndexInfo.strObjectID = modelActIndexInfo.ObjectId;
                clsActIndexInfo.strObject = modelActIndexInfo.Object;
                clsActIndexInfo.strActLocation = modelActIndexInfo.ActLocation;
                clsActIndexInfo.strIndex1 = modelActIndexInfo.Index1;
                clsActIndexInfo.strIndex2 = modelActIndexInfo.Index2;
                clsActIndexInfo.strIndex3 = modelActIndexInfo.Index3;
                clsActIndexInfo.dtVisitDate = modelActIndexInfo.VisitDate;
                clsActIndexInfo.nVisitID = (int?)modelActIndexInfo.VisitId;
                clsActIndexInfo.strActStatusCode = modelActIndexInfo.ActStatusCode;
                clsActIndexInfo.strActStatusDepict = modelActIndexInfo.ActStatusDepict;
                clsActIndexInfo.strActKeyWord = modelActIndexInfo.ActKeyword;
                clsActIndexInfo.strActTitle = modelActIndexInfo.ActTitle;
                clsActIndexInfo.dtActEndTime = modelActIndexInfo.ActEndTime;
                clsActIndexInfo.strHospitalID = (string)row[1];
                clsActIndexInfo.strHospitalName = (string)row[2];

                clsListActIndexInfo.Add(clsActIndexInfo);
            }
            nRet = clsListActIndexInfo.Count;
            return nRet;
        }
    }
}
