/*
 * Loads media settings through the NHibernate session. The list overload reads a seven-column HQL
 * projection and rebuilds the caller's list, while the single overload reads whole MediaDict
 * entities and copies them into one IHDMediaInfo, so with several rows only the last one's values
 * remain.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;

using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class MediaDictDAO : BaseDAO, IMediaDict<MediaDict>
    {
        public MediaDictDAO(ISession session)
            : base(session)
        { }


        public int Load(string strHql, ref IHDMediaInfoList clsListMediaInfo)
        {
            int nRet = 0;
            // Run before Clear, so a failing query leaves the caller's list as it was.
            IList results = this.session.CreateQuery(@strHql).List();

            clsListMediaInfo.Clear();
            if (results == null)
                return nRet;

            IHDMediaInfo clsMediaInfo;

            // Columns are read by position: current-media flag, host name, media name, media type,
            // port, user name, password.
            foreach (IList result in results)
            {
                clsMediaInfo = new IHDMediaInfo();

                clsMediaInfo.chCurrentMedia = DataTransactionMethod.GetCharValue(result[0]);
                clsMediaInfo.strHostName = DataTransactionMethod.GetStrValue(result[1]);
                clsMediaInfo.strMediaName = DataTransactionMethod.GetStrValue(result[2]);
                clsMediaInfo.strMediaType = DataTransactionMethod.GetStrValue(result[3]);
                clsMediaInfo.strPort = DataTransactionMethod.GetStrValue(result[4]);
                clsMediaInfo.strUserName = DataTransactionMethod.GetStrValue(result[5]);
                clsMediaInfo.strUserPWD = DataTransactionMethod.GetStrValue(result[6]);


                clsListMediaInfo.Add(clsMediaInfo);
            }

            nRet = clsListMediaInfo.Count;

            return nRet;
        }

        public int Load(string strHql, ref IHDMediaInfo clsMediaInfo)
        {            
            int nRet = 0;
            IQuery objQuery = this.session.CreateQuery(@strHql);

            // List<MediaDict> needs the query to return MediaDict entities, such as a plain from
            // MediaDict clause, not a column projection.
            IList<MediaDict> results = objQuery.List<MediaDict>();

            if (results == null)
                return nRet;
            // Each row overwrites every field of the same object, so only the last row's values
            // remain; the result is 1 for any non-zero row count and stays 0 with none, leaving
            // the object's earlier values untouched.
            foreach (MediaDict result in results)
            {
                // A null or empty CurrentMedia gives a null flag; otherwise only the first
                // character is kept, so AB becomes A.
                if (string.IsNullOrEmpty(result.CurrentMedia))
                    clsMediaInfo.chCurrentMedia = null;
                else
                    clsMediaInfo.chCurrentMedia = result.CurrentMedia[0]; 
                clsMediaInfo.strHostName = result.HostName;
                clsMediaInfo.strMediaName = result.MediaName;
                clsMediaInfo.strMediaType = result.MediaType;
                clsMediaInfo.strPort = result.Port;
                clsMediaInfo.strUserName = result.UserName;
                clsMediaInfo.strUserPWD = result.UserPwd;

                nRet= 1;
            }

            return nRet;

        }
    }

}
