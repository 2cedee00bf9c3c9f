/*
 * Persists and reads act index records through an NHibernate session, converting
 * ModelMapping.ActIndex entities into IHDActIndexInfo objects. It also runs native SQL lookups and
 * a stored procedure on the session's connection. Save and Update flush at once, so their changes
 * reach the database before they return. The loaders create a fresh result object and assign it to
 * the ref parameter, so whatever the caller passed in is replaced, not filled.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;
using NHibernate.Hql.Ast.ANTLR;

namespace DataDeal.IHDEventIndex
{
    public class ActIndexDAO : BaseDAO
    {
        public ActIndexDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
		/// Saves a new object.
		/// </summary>
		public ModelMapping.ActIndex Save(ModelMapping.ActIndex entity)
		{
			session.Save(entity);
			// Flush sends the insert now, so database errors surface inside this call rather than
			// at some later flush.
			session.Flush();
			return entity;
		}
		
		/// <summary>
		/// Updates an existing object.
		/// </summary>
		public ModelMapping.ActIndex Update(ModelMapping.ActIndex entity)
		{
			// Merge copies the entity's state onto the session's persistent instance with the same
			// id, and the flush writes it; the method returns the object it was given.
			session.Merge(entity);
			session.Flush();
			return entity;
		}
		
		public int Load(string strHql, ref IHDActIndexInfoList clsListActIndexInfo)
		{
			int nRet = 0;

            // The HQL must select whole ActIndex entities, because results are read as
            // List<ModelMapping.ActIndex>.
            IQuery query = session.CreateQuery(strHql);
			IList<ModelMapping.ActIndex> listIndexInfo = query.List<ModelMapping.ActIndex>();

            clsListActIndexInfo = new IHDActIndexInfoList();
            IHDActIndexInfo clsActIndexInfo;
			foreach (ModelMapping.ActIndex modelActIndexInfo in listIndexInfo)
            {
                clsActIndexInfo = new IHDActIndexInfo();
                // ActId is narrowed to long here, and VisitId below is narrowed to int?.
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
                // Hospital ID and name come from the appSettings keys LocalHospital and
                // LocalHospitalName and are the same for every entry; the single-record Load below
                // does not set them.
                clsActIndexInfo.strHospitalID = ConfigurationManager.AppSettings["LocalHospital"];
                clsActIndexInfo.strHospitalName = ConfigurationManager.AppSettings["LocalHospitalName"];

                clsListActIndexInfo.Add(clsActIndexInfo);
            }
			nRet = clsListActIndexInfo.Count;
			return nRet;
		}

        public int Load(long lActId, ref IHDActIndexInfo clsActIndexInfo)
        {
            int nRet = 0;

            // If no row exists Get returns null and the next lines throw.
            ModelMapping.ActIndex modelActIndexInfo = session.Get<ModelMapping.ActIndex>((decimal)lActId);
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

            // Returns 1 once the entity has been found and copied.
            nRet = 1;
            return nRet;
        }
        
		/// <summary>
		/// Collects the distinct calendar days of the acts returned by the HQL, ignoring the time
		/// of day.
		/// </summary>
		public int Load(string strHql, ref IHDActDateList clsListActDate)
		{
			int nRet = 0;
			
			IQuery query = session.CreateQuery(strHql);
			IList<ModelMapping.ActIndex> listIndexInfo = query.List<ModelMapping.ActIndex>();

            // dtPre holds the previous row's date, so consecutive rows on the same day add only
            // one date. Only adjacent repeats are dropped, so the query must be ordered by ActTime
            // for each day to appear once. For example, times day1 09:00, day1 14:00, day2 08:00
            // give [day1, day2], while an unordered day1, day2, day1 gives three entries.
            DateTime? dtPre = null;
            clsListActDate = new IHDActDateList();
			foreach (ModelMapping.ActIndex modelActIndexInfo in listIndexInfo)
			{
                DateTime? dtActTime = modelActIndexInfo.ActTime;
				if (dtPre == null || dtPre != dtActTime.Value.Date)
                {
                    clsListActDate.Add(dtActTime.Value.Date);
				}

                dtPre = dtActTime.Value.Date;
			}
			// Returns 1 however many dates were collected; the number of dates is
			// clsListActDate.Count.
			nRet = 1;
			return nRet;

		}

        public int ExecSql<T>(string strSql, ref T result)
        {
            int nRet = 1;

            //查询最新ID
            object objResult = session.CreateSQLQuery(strSql).UniqueResult();
            // TakeUniqueResultTransfer converts the single native SQL result to T, and the method
            // always returns 1.
            result = DataTransactionMethod.TakeUniqueResultTransfer<T>(objResult);

            return nRet;
        }

        public int FetchNewID(string strSql, ref long lID)
        {
            int nRet = 1;

            //最新kinNum计数器
            object objResult = session.CreateSQLQuery(strSql).UniqueResult();
            // The counter is read as a Double and cast to long, which drops any fraction, so 42.0
            // becomes 42.
            lID = (long)DataTransactionMethod.TakeUniqueResultTransfer<Double>(objResult);

            return nRet;
        }
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <returns></returns>
        public int ExecProc(string strPatientID)
        {
            int nRet = 0;
            // The procedure runs directly on the session's ADO.NET connection, outside HQL, and
            // the return value is whatever ExecuteNonQuery reports for it.
            IDbCommand iCmd = session.Connection.CreateCommand();
            iCmd.CommandType = CommandType.StoredProcedure;
            iCmd.CommandText = "valdania.EXECUTE_ALL_NO_PROS";
            IDbDataParameter PatientID = iCmd.CreateParameter();
            PatientID.ParameterName = "PatientID";
            PatientID.Value = strPatientID;
            iCmd.Parameters.Add(PatientID);

            nRet = iCmd.ExecuteNonQuery();
            return nRet;
        }
        
	}
}
