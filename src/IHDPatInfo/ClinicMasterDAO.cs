/*
 * Reads outpatient visit data with native SQL queries supplied by the caller and runs native SQL
 * updates. Each row is mapped by column position into visit records, outpatient details or
 * per-visit counts. SearchVisitRecords and both GetClinicRecords methods clear their output list
 * first and return its final count. The two GetOutpatient methods write into the supplied object
 * and return 1 when at least one row arrived. The GetClinicRecords methods need rows sorted so
 * that rows sharing a visit id and visit time are adjacent, because they merge each such run into
 * one entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

using NHibernate;
using ModelMapping;

using EMRS.DataModel;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 门诊病人就诊信息数据操作类
    /// </summary>
    public class ClinicMasterDAO : BaseDAO,IClinicMaster<IHDVisitRecord>
    {

        #region IClinicMasterDAO 成员

        public ClinicMasterDAO(ISession _ISession) : base(_ISession)
        {
        }

        /// <summary>
        /// strPatientID is not used in the query; it is only copied onto every record, because the
        /// rows carry no patient id column.
        /// </summary>
        public int SearchVisitRecords(string strHql, string strPatientID, ref IHDVisitRecordList lstVisitRecord)
        {
            int nRet = 0;

            // Because the list is cleared first, a null result returns 0 with an empty list.
            lstVisitRecord.Clear();

            // CreateSQLQuery takes native SQL, so strHql must be plain SQL despite its name. Rows
            // come back as object arrays read by index.
            IList listResult = session.CreateSQLQuery(strHql).List();

            if (listResult != null)
            {                
                foreach (IList lstRec in listResult)
                {
                    IHDVisitRecord iHDVisitRecord=new IHDVisitRecord();

                    
                    iHDVisitRecord.strPatientID = strPatientID;


                    // Column 0 is compared as text with "1"; any other value leaves blnIsInPat at
                    // its default.
                    if (lstRec[0].ToString()=="1")
                    {
                        iHDVisitRecord.blnIsInPat = true;
                    }

                    // Each column is assigned only when it is not DBNull, so a database null
                    // leaves that property at its default. Columns 1 to 7 are visit number, visit
                    // date, department code, department name, doctor, diagnosis and charge.
                    if (lstRec[1] != System.DBNull.Value) iHDVisitRecord.nVisitNO = DataTransactionMethod.GetIntValue(lstRec[1]);

                    if (lstRec[2] != System.DBNull.Value) iHDVisitRecord.dtVisitDate = DataTransactionMethod.GetDateTimeValue(lstRec[2]);

                    if (lstRec[3] != System.DBNull.Value) iHDVisitRecord.strDeptCode = DataTransactionMethod.GetStrValue(lstRec[3]);

                    if (lstRec[4] != System.DBNull.Value) iHDVisitRecord.strDeptName = DataTransactionMethod.GetStrValue(lstRec[4]);

                    if (lstRec[5] != System.DBNull.Value) iHDVisitRecord.strDoctor = DataTransactionMethod.GetStrValue(lstRec[5]);

                    if (lstRec[6] != System.DBNull.Value) iHDVisitRecord.strDiag = DataTransactionMethod.GetStrValue(lstRec[6]);

                    if (lstRec[7] != System.DBNull.Value) iHDVisitRecord.dCharge = DataTransactionMethod.GetDoubleValue(lstRec[7]);

                    lstVisitRecord.Add(iHDVisitRecord);
                }
            }


            nRet = lstVisitRecord.Count;

            return nRet;
        }

        /// <summary>
        /// 得到门诊病人信息
        /// </summary>
        /// <param name="strHql">sql语句</param>
        /// <param name="clsOutpatientInfo">输出参数:病人信息</param>
        /// <returns>0为没有查询,1为查询成功</returns>
        public int GetOutpatientInfo(string strHql, ref IHDOutpatientInfo clsOutpatientInfo)
        {
            int nRet = 0;

            IList listResult = session.CreateSQLQuery(strHql).List();

            if (listResult != null)
            {
                // Every row writes over the same object, so with several rows the last one wins.
                // nRet is 1 whether one row or many came back.
                foreach (IList recineVisit in listResult)
                {
                    // Expected column order: 0 doctor, 1 registering date, 2 visit date, 3 age, 4
                    // serial no, 5 visit no, 6 charge type, 7 clinic type, 8 department name, 9
                    // identity, 10 insurance type, 11 name, 12 patient id, 13 sex, 14 unit name,
                    // 15 visit department.
                    clsOutpatientInfo.strDoctor = DataTransactionMethod.GetStrValue(recineVisit[0]);

                    clsOutpatientInfo.dtRegisteringDate = DataTransactionMethod.GetDateTimeValue(recineVisit[1]);

                    clsOutpatientInfo.dtVisitDate = DataTransactionMethod.GetDateTimeValue(recineVisit[2]);

                    clsOutpatientInfo.nAge = DataTransactionMethod.GetIntValue(recineVisit[3]);

                    clsOutpatientInfo.nSerialNo = DataTransactionMethod.GetIntValue(recineVisit[4]);

                    clsOutpatientInfo.nVisitNo = DataTransactionMethod.GetIntValue(recineVisit[5]);

                    clsOutpatientInfo.strChargeType = DataTransactionMethod.GetStrValue(recineVisit[6]);

                    clsOutpatientInfo.strClinicType = DataTransactionMethod.GetStrValue(recineVisit[7]);

                    clsOutpatientInfo.strDeptName = DataTransactionMethod.GetStrValue(recineVisit[8]);

                    clsOutpatientInfo.strIdentity = DataTransactionMethod.GetStrValue(recineVisit[9]);

                    clsOutpatientInfo.strInsuranceType = DataTransactionMethod.GetStrValue(recineVisit[10]);

                    clsOutpatientInfo.strName = DataTransactionMethod.GetStrValue(recineVisit[11]);

                    clsOutpatientInfo.strPatientId = DataTransactionMethod.GetStrValue(recineVisit[12]);

                    clsOutpatientInfo.strSex = DataTransactionMethod.GetStrValue(recineVisit[13]);

                    clsOutpatientInfo.strUnitName = DataTransactionMethod.GetStrValue(recineVisit[14]);

                    clsOutpatientInfo.strVisitDept = DataTransactionMethod.GetStrValue(recineVisit[15]);

                    nRet = 1;
                }
            }

            // When there are no rows, the object is left untouched and 0 is returned.
            return nRet;
        }

        /// <summary>
        /// 得到门诊病人信息
        /// </summary>
        /// <param name="strHql">sql语句</param>
        /// <param name="clsOutpatientInfo">输出参数:病人信息</param>
        /// <returns>0为没有查询,1为查询成功</returns>
        public int GetOutpatientLastInfo(string strHql, ref IHDOutpatientInfo clsOutpatientInfo)
        {
            int nRet = 0;

            IList listResult = session.CreateSQLQuery(strHql).List();

            if (listResult != null)
            {
                // Uses the same 16-column mapping and last-row-wins behaviour as
                // GetOutpatientInfo; which visit is returned depends only on the query passed in.
                foreach (IList recineVisit in listResult)
                {
                    clsOutpatientInfo.strDoctor = DataTransactionMethod.GetStrValue(recineVisit[0]);

                    clsOutpatientInfo.dtRegisteringDate = DataTransactionMethod.GetDateTimeValue(recineVisit[1]);

                    clsOutpatientInfo.dtVisitDate = DataTransactionMethod.GetDateTimeValue(recineVisit[2]);

                    clsOutpatientInfo.nAge = DataTransactionMethod.GetIntValue(recineVisit[3]);

                    clsOutpatientInfo.nSerialNo = DataTransactionMethod.GetIntValue(recineVisit[4]);

                    clsOutpatientInfo.nVisitNo = DataTransactionMethod.GetIntValue(recineVisit[5]);

                    clsOutpatientInfo.strChargeType = DataTransactionMethod.GetStrValue(recineVisit[6]);

                    clsOutpatientInfo.strClinicType = DataTransactionMethod.GetStrValue(recineVisit[7]);

                    clsOutpatientInfo.strDeptName = DataTransactionMethod.GetStrValue(recineVisit[8]);

                    clsOutpatientInfo.strIdentity = DataTransactionMethod.GetStrValue(recineVisit[9]);

                    clsOutpatientInfo.strInsuranceType = DataTransactionMethod.GetStrValue(recineVisit[10]);

                    clsOutpatientInfo.strName = DataTransactionMethod.GetStrValue(recineVisit[11]);

                    clsOutpatientInfo.strPatientId = DataTransactionMethod.GetStrValue(recineVisit[12]);

                    clsOutpatientInfo.strSex = DataTransactionMethod.GetStrValue(recineVisit[13]);

                    clsOutpatientInfo.strUnitName = DataTransactionMethod.GetStrValue(recineVisit[14]);

                    clsOutpatientInfo.strVisitDept = DataTransactionMethod.GetStrValue(recineVisit[15]);

                    nRet = 1;
                }
            }

            return nRet;
        }


        /// <summary>
        /// 根据就诊号得到所有的门诊就诊诊断信息(SearchClinicRecords)
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery">查询条件</param>
        /// <param name="strHql">hql语句</param>
        /// <param name="clsListIHDVisitInfo">输出参数:就诊信息集合</param>
        /// <returns>查询到的记录数</returns>
        public int GetClinicRecords(IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, string strHql,
            ref IHDVisitInfoList clsListIHDVisitInfo)
        {
            int nRet = 0;

            clsListIHDVisitInfo.Clear();

            // The previous row's key starts as null, so a first row with a visit id opens a new
            // entry.
            int? nVisitID = null;

            DateTime? dtVisitDateTime = null;

            // nIndex points at the last entry added; later rows with the same key add their counts
            // to that entry.
            int nIndex = -1;

            IList listResult = session.CreateSQLQuery(strHql).List();

            if (listResult != null)
            {
                foreach (IList lstRec in listResult)
                {
                    // Columns: 0 visit id, 1 visit time, 2 department name, 3 act code, 4 count.
                    int? nTempVisitID = DataTransactionMethod.GetIntValue(lstRec[0]);       //  就诊顺序号
                    DateTime? dtTempVisitDateTime = DataTransactionMethod.GetDateTimeValue(lstRec[1]);
                    // Grouping compares each row only with the previous one, so the query must
                    // sort by visit id and time. Rows of one visit separated by another visit
                    // would create two entries. For example, with no act filter, rows (1, t1,
                    // count 2), (1, t1, count 3) and (2, t2, count 1) give two entries with counts
                    // 5 and 1.
                    if (nTempVisitID != nVisitID ||
                        dtTempVisitDateTime != dtVisitDateTime)       //  如果visit_id与上条记录不同则重新赋值
                    {
                        IHDVisitInfo clsTempIHDVisitInfo = new IHDVisitInfo();
                        clsTempIHDVisitInfo.bIsClinicVisit = true;
                        clsTempIHDVisitInfo.dtVisitDateTime = DataTransactionMethod.GetDateTimeValue(lstRec[1]);
                        clsTempIHDVisitInfo.nVisitID = DataTransactionMethod.GetIntValue(lstRec[0]);
                        clsTempIHDVisitInfo.strDeptmentName = DataTransactionMethod.GetStrValue(lstRec[2]);
                        // An empty act-code list counts every row. Otherwise a row counts only
                        // when its act code is null or in the list. For filter {A}, rows with
                        // codes A (2), B (3) and null (1) in one visit give 3.
                        if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                        {
                            clsTempIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(lstRec[4]);
                        }
                        else
                        {
                            // An excluded first row still creates the entry, only without
                            // assigning its count.
                            if (DataTransactionMethod.GetStrValue(lstRec[3]) == null ||
                                clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(lstRec[3])))    //  医技、执行计数 
                            {
                                clsTempIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(lstRec[4]);
                            }
                        }
                        clsListIHDVisitInfo.Add(clsTempIHDVisitInfo);
                        nIndex++;
                    }
                    else//visit_id和visit_time都相同则说明该病人就诊几次
                    {
                        if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                        {
                            // The count is added to in place on the last entry; no new entry is
                            // created for a repeated key.
                            clsListIHDVisitInfo[nIndex].nCount = clsListIHDVisitInfo[nIndex].nCount + DataTransactionMethod.GetIntValue(lstRec[4]);
                        }
                        else
                        {
                            if (DataTransactionMethod.GetStrValue(lstRec[3]) == null ||
                                clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(lstRec[3])))    //  医技、执行计数 
                            {
                                clsListIHDVisitInfo[nIndex].nCount = clsListIHDVisitInfo[nIndex].nCount + DataTransactionMethod.GetIntValue(lstRec[4]);
                            }
                        }
                    }
                    // The key is updated after every row, merged or not, so each row is compared
                    // with the one directly before it.
                    nVisitID = nTempVisitID;
                    dtVisitDateTime = dtTempVisitDateTime;
                }
                // This sits inside the null check, so a null result returns 0.
                nRet = clsListIHDVisitInfo.Count;
            }
            return nRet;
        }
         /// <summary>
       /// 根据就诊号得到所有的门诊就诊诊断信息(SearchClinicRecords)为从CDR取信息专用
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery">查询条件</param>
        /// <param name="strHql">hql语句</param>
        /// <param name="clsListIHDVisitInfo">输出参数:就诊信息集合</param>
        /// <returns>查询到的记录数</returns>
         public int GetClinicRecords_froCDR(IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, string strHql,
            ref IHDVisitInfoList clsListIHDVisitInfo)
         {
             int nRet = 0;

             clsListIHDVisitInfo.Clear();

             int? nVisitID = null;

             DateTime? dtVisitDateTime = null;

             int nIndex = -1;

             IList listResult = session.CreateSQLQuery(strHql).List();

             if (listResult != null)
             {
                 foreach (IList lstRec in listResult)
                 {
                     // Grouping works as in GetClinicRecords, with two extra columns: 0 visit id,
                     // 1 visit time, 2 department name, 3 hospital id, 4 hospital name, 5 act
                     // code, 6 count.
                     int? nTempVisitID = DataTransactionMethod.GetIntValue(lstRec[0]);       //  就诊顺序号
                     DateTime? dtTempVisitDateTime = DataTransactionMethod.GetDateTimeValue(lstRec[1]);
                     if (nTempVisitID != nVisitID ||
                         dtTempVisitDateTime != dtVisitDateTime)       //  如果visit_id与上条记录不同则重新赋值
                     {
                         IHDVisitInfo clsTempIHDVisitInfo = new IHDVisitInfo();
                         clsTempIHDVisitInfo.bIsClinicVisit = true;
                         clsTempIHDVisitInfo.dtVisitDateTime = DataTransactionMethod.GetDateTimeValue(lstRec[1]);
                         clsTempIHDVisitInfo.nVisitID = DataTransactionMethod.GetIntValue(lstRec[0]);
                         clsTempIHDVisitInfo.strDeptmentName = DataTransactionMethod.GetStrValue(lstRec[2]);
                         // Hospital fields come only from the first row of each group. Later rows
                         // with the same visit id and time are merged even if their hospital
                         // differs.
                         clsTempIHDVisitInfo.strHospitalID = DataTransactionMethod.GetStrValue(lstRec[3]);
                         if (string.IsNullOrEmpty(clsTempIHDVisitInfo.strHospitalID))
                         {
                             // A null or empty hospital id falls back to the LocalHospital app
                             // setting, which is null when that key is missing from configuration.
                             clsTempIHDVisitInfo.strHospitalID = ConfigurationManager.AppSettings["LocalHospital"];
                         }
                         clsTempIHDVisitInfo.strHospitalName = DataTransactionMethod.GetStrValue(lstRec[4]);
                         if (string.IsNullOrEmpty(clsTempIHDVisitInfo.strHospitalName))
                         {
                             // The name uses the same fallback, from LocalHospitalName.
                             clsTempIHDVisitInfo.strHospitalName = ConfigurationManager.AppSettings["LocalHospitalName"];
                         }
                         if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                         {
                             clsTempIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(lstRec[6]);
                         }
                         else
                         {
                             // The act-code filter and summing follow the same rules as
                             // GetClinicRecords, using column 5 for the code and column 6 for the
                             // count.
                             if (DataTransactionMethod.GetStrValue(lstRec[5]) == null ||
                                 clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(lstRec[5])))    //  医技、执行计数 
                             {
                                 clsTempIHDVisitInfo.nCount = DataTransactionMethod.GetIntValue(lstRec[6]);
                             }
                         }
                         clsListIHDVisitInfo.Add(clsTempIHDVisitInfo);
                         nIndex++;
                     }
                     else//visit_id和visit_time都相同则说明该病人就诊几次
                     {
                         if (clsVisitAndDiagnoseQuery.strListActCode.Count == 0)
                         {
                             clsListIHDVisitInfo[nIndex].nCount = clsListIHDVisitInfo[nIndex].nCount + DataTransactionMethod.GetIntValue(lstRec[6]);
                         }
                         else
                         {
                             if (DataTransactionMethod.GetStrValue(lstRec[5]) == null ||
                                 clsVisitAndDiagnoseQuery.strListActCode.Contains(DataTransactionMethod.GetStrValue(lstRec[5])))    //  医技、执行计数 
                             {
                                 clsListIHDVisitInfo[nIndex].nCount = clsListIHDVisitInfo[nIndex].nCount + DataTransactionMethod.GetIntValue(lstRec[6]);
                             }
                         }
                     }
                     nVisitID = nTempVisitID;
                     dtVisitDateTime = dtTempVisitDateTime;
                 }
                 nRet = clsListIHDVisitInfo.Count;
             }
             return nRet;
         }
        
        /// <summary>
        /// 执行更新门诊就诊记录的sql语句
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <returns>更新的记录数</returns>
        public int Update(string strSQL)
        {
            // Unlike the Update methods of the other DAOs here, this runs native SQL, so table and
            // column names are used directly. The return value is the affected row count.
            IQuery query = session.CreateSQLQuery(strSQL);
            return query.ExecuteUpdate();
        }


        #endregion

    }
}
