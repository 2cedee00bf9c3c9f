/*
 * Provides patient visit data access over an NHibernate session: it loads a visit by its
 * identifier, reads a single scalar visit number, and maps the rows of caller-supplied queries
 * into visit and summary lists. The query text always comes from the caller, and rows are read by
 * column position, so each query's column order must match the indexes used here. The two
 * diagnosis methods merge consecutive rows with the same visit id into one entry and add up a
 * count column, optionally keeping only rows whose action code is in the query object's list. Each
 * list-filling method clears the list it is passed by ref and returns the number of entries it
 * added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 【病人住院信息数据访问类，继承于基本数据访问类】     
    /// </summary>
    public class PatVisitDAO : BaseDAO, IPatVisit<IHDPatVisitInfo>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_ISession"></param>
        public PatVisitDAO(NHibernate.ISession _ISession)
            : base(_ISession)
        { }

        ///  <summary>
        ///  加载数据
        ///  </summary>
        ///  <param name="Id">病人ID</param>
        ///  <returns>根据Id查找的结果集</returns>
        public PatVisit load(PatVisitId Id)
        {
            // NHibernate's Get returns null when no row has this identifier, so callers must check
            // the result before using it.
            PatVisit model = session.Get<PatVisit>(Id);
            return model;
        }

        ///  <summary>
        ///  取唯一病人的病人ID
        ///  </summary>
        ///  <param name="strHql">查询语句</param>
        ///  <param name="nVisitId">病人ID</param>
        ///  <returns>0，失败1，成功</returns>
        public int GetMaxVisitId(string strHql, ref int nVisitId)
        {
            int iRet = 0;
            // UniqueResult expects at most one row, so the HQL should select a single value such
            // as a maximum.
            object obj = session.CreateQuery(strHql).UniqueResult();
            int nHospitalListInfo = DataTransactionMethod.TakeUniqueResultTransfer<int>(obj);

            // A zero, negative or missing result is reported as failure: the out value is reset to
            // 0 and the method returns 0. A result of 3, for example, sets nVisitId to 3 and
            // returns 1.
            if (nHospitalListInfo <= 0)
            {
                nVisitId = 0;
                return iRet;
            }
            nVisitId =(int) nHospitalListInfo;
            iRet = 1;
            return iRet;
        }

        /// <summary>
        /// 获取病人所有就诊记录和诊断信息   
        /// </summary> 
        /// <param name="clsVisitAndDiagnoseQuery">查询的条件</param>
        /// <param name="strHql">查询的语句</param>
        /// <param name="clsListIHDVisitInfo">病人临时诊断信息集</param>
        /// <returns>0 Fail 1 Success</returns> 
        public int GetPatVisitDiagnosis(IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery,string strHql, ref IHDVisitInfoList clsListIHDVisitInfo)
        {
            int iRet = 0;
            // The list is cleared first, so it holds only this query's rows even if the caller
            // reuses it.
            clsListIHDVisitInfo.Clear();

            // nTemp holds the previous row's visit id and i the index of the last entry added. i
            // starts at -1, so the first entry added gets index 0. Rows are merged only when they
            // are consecutive, so the query must be ordered by visit id; otherwise one visit can
            // produce several entries.
            int? nTemp=null;
            int i = -1;
            IList list = session.CreateSQLQuery(strHql).List();
            if (list != null)
            {
                foreach (IList row in list)
                {
                    int? nValue = DataTransactionMethod.GetIntValue(row[0]);
                    // Expected columns are 0 visit id, 1 visit time, 2 department, 3 diagnosis, 4
                    // discharge time, 5 action code and 6 count. A row whose visit id differs from
                    // the previous row's starts a new entry.
                    if (nTemp != nValue)
                    {
                        IHDVisitInfo clsIHDVisitInfo = new IHDVisitInfo();
                        clsIHDVisitInfo.bIsClinicVisit = false;
                        clsIHDVisitInfo.dtVisitDateTime = DataTransactionMethod.GetDateTimeValue(row[1]);
                        clsIHDVisitInfo.nVisitID = DataTransactionMethod.GetIntValue(row[0]);
                        clsIHDVisitInfo.strDeptmentName = DataTransactionMethod.GetStrValue(row[2]);
                        clsIHDVisitInfo.strDiagnosis = DataTransactionMethod.GetStrValue(row[3]);
                        clsIHDVisitInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                        // An empty action code list means no filtering, and every row's count is
                        // used. Otherwise only rows with a null code or a listed code add to the
                        // count. If the first row of a visit is filtered out, that entry's nCount
                        // keeps its default.
                        if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                        {
                            clsIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(row[6]);
                        }
                        else
                        {
                            if (DataTransactionMethod.GetStrValue(row[5]) == null || clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(row[5])))
                            {
                                clsIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(row[6]);
                            }
                        }
                        clsListIHDVisitInfo.Add(clsIHDVisitInfo);
                        i++;
                    }
                    else
                    {
                        // A row with the same visit id adds its count to the entry added last. For
                        // example, with the filter ["A"], the rows (5,"A",2), (5,"B",3) and
                        // (7,null,1) give visit 5 a count of 2 and visit 7 a count of 1.
                        if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                        {
                            clsListIHDVisitInfo[i].nCount = clsListIHDVisitInfo[i].nCount + DataTransactionMethod.GetIntValue(row[6]);
                        }
                        else
                        {
                            if (DataTransactionMethod.GetStrValue(row[5]) == null ||(DataTransactionMethod.GetStrValue(row[5])) != null && clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(row[5])))
                            {
                                clsListIHDVisitInfo[i].nCount = clsListIHDVisitInfo[i].nCount + DataTransactionMethod.GetIntValue(row[6]);
                            }
                        }
                    }
                    nTemp = nValue;
                }
                // Returns the number of visit entries rather than a 0/1 flag, so it is 0 when the
                // query returns no rows.
                iRet = clsListIHDVisitInfo.Count;
            }
            return iRet;
        }

        /// <summary>
        /// 获取病人所有就诊记录和诊断信息   
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery">病人临时诊断信息集</param>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListIHDVisitInfo">病人临时诊断信息集</param>
        /// <returns>0 Fail 1 Success</returns>
        public int GetPatVisitDiagnosis_forCDR(IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery,string strHql, ref IHDVisitInfoList clsListIHDVisitInfo)
        {
            int iRet = 0;
            clsListIHDVisitInfo.Clear();

            int? nTemp = null;

            int i = -1;

            // Reads the same layout as GetPatVisitDiagnosis with two columns added after the
            // diagnosis. Columns 4 and 5 hold the hospital id and name, 6 the action code and 7
            // the count. No discharge time is read.
            IList list = session.CreateSQLQuery(strHql).List();
            if (list != null)
            {

                foreach (IList row in list)
                {
                    int? nValue = DataTransactionMethod.GetIntValue(row[0]);
                    if (nTemp != nValue)
                    {
                        IHDVisitInfo clsIHDVisitInfo = new IHDVisitInfo();
                        clsIHDVisitInfo.bIsClinicVisit = false;
                        clsIHDVisitInfo.dtVisitDateTime = DataTransactionMethod.GetDateTimeValue(row[1]);
                        clsIHDVisitInfo.nVisitID = DataTransactionMethod.GetIntValue(row[0]);
                        clsIHDVisitInfo.strDeptmentName = DataTransactionMethod.GetStrValue(row[2]);
                        clsIHDVisitInfo.strDiagnosis = DataTransactionMethod.GetStrValue(row[3]);
                        clsIHDVisitInfo.strHospitalID = DataTransactionMethod.GetStrValue(row[4]);

                        // A null or empty hospital id or name falls back to the LocalHospital or
                        // LocalHospitalName app setting. These values come only from the first row
                        // of each visit group.
                        if (string.IsNullOrEmpty(clsIHDVisitInfo.strHospitalID))
                        {
                            clsIHDVisitInfo.strHospitalID = ConfigurationManager.AppSettings["LocalHospital"];
                        }
                        clsIHDVisitInfo.strHospitalName = DataTransactionMethod.GetStrValue(row[5]);

                        if (string.IsNullOrEmpty(clsIHDVisitInfo.strHospitalName))
                        {
                            clsIHDVisitInfo.strHospitalName = ConfigurationManager.AppSettings["LocalHospitalName"];
                        }
                        
                        if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                        {
                            clsIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(row[7]);
                        }
                        else
                        {
                            if (DataTransactionMethod.GetStrValue(row[6]) == null || clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(row[6])))
                            {
                                clsIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(row[7]);
                            }
                        }
                        clsListIHDVisitInfo.Add(clsIHDVisitInfo);
                        i++;
                    }
                    else
                    {
                        // The merge and filter rules match GetPatVisitDiagnosis, applied to
                        // columns 6 and 7 instead of 5 and 6.
                        if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                        {
                            clsListIHDVisitInfo[i].nCount = clsListIHDVisitInfo[i].nCount + DataTransactionMethod.GetIntValue(row[7]);
                        }
                        else
                        {
                            if (DataTransactionMethod.GetStrValue(row[6]) == null || (DataTransactionMethod.GetStrValue(row[6])) != null && clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(row[6])))
                            {
                                clsListIHDVisitInfo[i].nCount = clsListIHDVisitInfo[i].nCount + DataTransactionMethod.GetIntValue(row[7]);
                            }
                        }
                    }
                    nTemp = nValue;
                }
                iRet = clsListIHDVisitInfo.Count;
            }
            return iRet;
        }

        /// <summary>
        /// 获取临床路径数据
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="clsAutoGetSummaryInfoList">病人临时诊断信息集</param>
        /// <returns>临床路径数据</returns>
        public int AutoGetSummaryInfo(string strSql, ref IHDAutoGetSummaryInfoList clsAutoGetSummaryInfoList)
        {
            int iRet =0;
            clsAutoGetSummaryInfoList.Clear();
            IList list = session.CreateSQLQuery(strSql).List();
            if (list != null)
            {

                foreach (IList row in list)
                {
                    IHDAutoGetSummaryInfo clsIHDAutoGetSummaryInfo = new IHDAutoGetSummaryInfo();
                    // A null or DBNull column is skipped, so that field keeps its default value.
                    if (row[0] != null && row[0] != System.DBNull.Value)
                    {
                        clsIHDAutoGetSummaryInfo.strInfoFlag = DataTransactionMethod.GetStrValue(row[0]);
                    }
                    if (row[1] != null && row[1] != System.DBNull.Value)
                    {
                        // Adding 0.5 and casting to int rounds by truncating toward zero. For
                        // example, 2.4 becomes 2 and 2.5 becomes 3, but -2.7 becomes -2.
                        clsIHDAutoGetSummaryInfo.nInfoValue = (int)(DataTransactionMethod.GetDoubleValue(row[1]) + 0.5);
                    }
                    clsAutoGetSummaryInfoList.Add(clsIHDAutoGetSummaryInfo);
                }
                iRet = clsAutoGetSummaryInfoList.Count;
            }
            return iRet;
        }
    }
}
