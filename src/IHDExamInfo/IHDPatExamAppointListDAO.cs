/*
 * Runs SQL and HQL strings supplied by the caller against the NHibernate session and turns the
 * results into lists of exam appointments, exams and nurse messages. OpenSQL wraps a SQL string
 * for ROWNUM paging and computes the page count. The count methods read one scalar, and the search
 * methods map each row by fixed column positions onto IHDPatExamAppoint or IHDPatExam and their
 * item lists. Several search methods fold consecutive rows that share an exam number into one
 * parent with several items, so their queries must return rows of one exam next to each other.
 * Most methods clear the ref list they fill and return how many entries it holds afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

using DataDeal.IHDSystemInfo;


namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 类说明：检查申请列表DAO
    /// </summary>
    public class IHDPatExamAppointListDAO : BaseDAO
    {
        /// <summary>
        /// OpenSQL also passes this same session to SystemPolicyDAO when it reads the search limit.
        /// </summary>
        public IHDPatExamAppointListDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>
        /// Chooses the SQL string for one page and sets nPageCount by ref. nPageIndex counts from
        /// 1. The result is the paged wrapper, the raw query, or the raw query capped at the
        /// policy's maximum row count. The string is only built here; the caller runs it.
        /// </summary>
        public string OpenSQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL)
        {
            // A zero page size would divide by zero in the page-count formula below, so it is
            // rejected first.
            if (nPageSize == 0)
            {
                throw (new Exception("每页记录数不能为0！"));
            }
            // Integer ceiling division. For example, 45 records at 20 per page gives (45 + 19) /
            // 20 = 3 pages, and 40 records gives 59 / 20 = 2.
            nPageCount = (nRecordCount + nPageSize - 1) / nPageSize;

            string strHql;
            // The inner ROWNUM limit keeps the first nPageIndex * nPageSize rows, and the outer RN
            // filter drops the rows before the page. For page 2 of size 20 that is ROWNUM <= 40
            // and RN >= 21, leaving rows 21 to 40. strSQL is inserted as text, so it must be a
            // complete SELECT.
            strHql = string.Format("SELECT * FROM  (SELECT A.*, ROWNUM RN FROM ({0}) A WHERE ROWNUM <= {1}) WHERE RN >= {2}", strSQL,
                (nPageIndex * nPageSize).ToString(), ((nPageIndex - 1) * nPageSize + 1).ToString());



            int nMaxSearchRecord = 0;
            // On every call a new rules object on the same session reads the system policy for the
            // largest number of rows a search may return.
            SystemPolicyRules systemRules = new SystemPolicyRules(new SystemPolicyDAO(session));
            systemRules.SetValidate(
                new SystemPolicyValidate());
            // The cap below is applied only when this call returns 1 and the maximum it sets is
            // above 0.
            int nFlag = systemRules.GetMaxSearchRecords(ref nMaxSearchRecord);
            // When one page can hold every record there is nothing to page, and the wrapper built
            // above is not used. For example, a page size of 50 with 30 records returns strSQL,
            // wrapped in ROWNUM <= maximum when the cap applies.
            if (nPageSize >= nRecordCount)
            {
                if (nFlag == 1 && nMaxSearchRecord > 0)
                {
                    return "SELECT * FROM (" + strSQL + ") WHERE ROWNUM<=" + nMaxSearchRecord;
                }
                else
                {
                    return strSQL;
                }
            }
            else
            {
                // More records than one page holds, so the ROWNUM window built above is returned.
                return strHql;
            }

        }

        #region " 查询检查检验申请单 "

        /// <summary>
        /// 分页查询病人检查申请总记录数。
        /// </summary>
        public int SearchPatExamAppointByPage(string strHql, ref IHDPatExamAppointList clsListPatExamAppoint)
        {
            int nAppointsCount = 0;
            // strHql is run as native SQL, and each row comes back as an IList of column values in
            // select order.
            IList clsOpList = session.CreateSQLQuery(strHql).List();
            if (clsOpList != null)
            {
                // Columns are read by position. Column 0 is the exam number, 1 the requesting
                // department, 2 and 3 the class and subclass, 4 the request time, 5 the scheduled
                // date, 6 the notice, and 7 the result status as a char. Then come 8 patient id, 9
                // bed number, 10 birth date, and 11 to 15 inpatient number, name, sex, department
                // name and bed label. Changing the SELECT order breaks this mapping.
                foreach (IList row in clsOpList)
                {
                    IHDPatExamAppoint clsPatExamAppoint = new IHDPatExamAppoint();
                    clsPatExamAppoint.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                    clsPatExamAppoint.dtScheduledDate = DataTransactionMethod.GetDateTimeValue(row[5]);
                    clsPatExamAppoint.eReultStatus = DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(row[7]));
                    clsPatExamAppoint.nBedNo = DataTransactionMethod.GetIntValue(row[9]);
                    clsPatExamAppoint.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(row[10]);
                    clsPatExamAppoint.strInpNo = DataTransactionMethod.GetStrValue(row[11]);
                    clsPatExamAppoint.strName = DataTransactionMethod.GetStrValue(row[12]);
                    clsPatExamAppoint.strSex = DataTransactionMethod.GetStrValue(row[13]);
                    clsPatExamAppoint.strDeptName = DataTransactionMethod.GetStrValue(row[14]);
                    clsPatExamAppoint.strBedLabel = DataTransactionMethod.GetStrValue(row[15]);
                    clsPatExamAppoint.strExamClass = DataTransactionMethod.GetStrValue(row[2]);
                    clsPatExamAppoint.strExamNo = DataTransactionMethod.GetStrValue(row[0]);
                    clsPatExamAppoint.strExamSubClass = DataTransactionMethod.GetStrValue(row[3]);
                    clsPatExamAppoint.strNotice = DataTransactionMethod.GetStrValue(row[6]);
                    clsPatExamAppoint.strPatientID = DataTransactionMethod.GetStrValue(row[8]);
                    clsPatExamAppoint.strReqDept = DataTransactionMethod.GetStrValue(row[1]);
                    // Entries are appended without clearing the list first, so the count returned
                    // includes anything the caller had already put in it.
                    clsListPatExamAppoint.Add(clsPatExamAppoint);
                }
                nAppointsCount = clsListPatExamAppoint.Count;
            }
            return nAppointsCount;
        }

        /// <summary>
        /// 获取病人检查申请、状态列表。
        /// </summary>
        public object GetExamOrderStatus(string strHql)
        {
            // Unlike the SQL searches, this runs HQL and expects a single scalar. NHibernate's
            // UniqueResult throws if the query yields more than one row.
            IQuery query = session.CreateQuery(strHql);
            object strResult = query.UniqueResult();
            // The scalar is converted to string but returned typed as object.
            return DataTransactionMethod.TakeUniqueResultTransfer<String>(strResult);
        }

        public long GetExamAppointsCount(string strHql)
        {
            // The HQL scalar is read as long here. The native SQL count methods below read it as
            // decimal and narrow it to int instead.
            object clsOp = session.CreateQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<long>(clsOp);
        }


        public int SearchNurseMessageInfoList(string strHql, ref IHDMessageInfoList clsListMessageInfo)
        {
            int nResultCount = 0;
            // This HQL returns mapped ExamAppoints entities, not column lists. The foreach casts
            // each element, so any other result type fails with an InvalidCastException.
            IList clsListAppointEntity = session.CreateQuery(strHql).List();
            // The list is cleared before the null check, so a null result still leaves it empty
            // and returns 0.
            clsListMessageInfo.Clear();
            if (clsListAppointEntity != null)
            {
                foreach (ExamAppoints clsExamAppointEntity in clsListAppointEntity)
                {
                    IHDMessageInfo clsMessageInfo = new IHDMessageInfo();
                    clsMessageInfo.strExamNo=clsExamAppointEntity.ExamNo;
                    clsMessageInfo.strPatientId=clsExamAppointEntity.PatientId;
                    clsMessageInfo.dtScheduledDate=clsExamAppointEntity.ScheduledDate;
                    clsMessageInfo.strExamClass=clsExamAppointEntity.ExamClass ;
                    clsMessageInfo.strExamSubClass=clsExamAppointEntity.ExamSubClass ;
                    clsMessageInfo.strPatientName = clsExamAppointEntity.Name; 
                    clsMessageInfo.strStatus = clsExamAppointEntity.Status;
                    
                    // Seven fields are copied directly from the entity, with no conversion helpers
                    // needed.
                    clsListMessageInfo.Add(clsMessageInfo);
                }
                nResultCount = clsListMessageInfo.Count;
            }
            return nResultCount;
        }

        /// <summary>
        /// 分页查询检查申请总记录数。
        /// </summary>
        public int SearchPatExamAppointCount(string strHql)
        {
            object clsOp = session.CreateSQLQuery(strHql).UniqueResult();
            // The native count comes back as decimal and is cast to int. A count beyond the int
            // range throws OverflowException.
            return (int)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(clsOp);
        }


        public int SearchAppointsByPage(string strHql, ref IHDPatExamAppointList clsListPatExamAppoint)
        {
            int nResultCount = 0;
            // Native SQL again, with one appointment per row and no grouping.
            IList clsListOp = session.CreateSQLQuery(strHql).List();
            // Cleared first, so the returned count covers only rows from this query.
            clsListPatExamAppoint.Clear();
            if (clsListOp != null)
            {
                // Same fields as SearchPatExamAppointByPage but with no result-status column, so
                // the positions shift down. The new positions are 7 patient id, 8 bed number, 9
                // birth date, 10 inpatient number, 11 name, 12 sex, 13 department name and 14 bed
                // label.
                foreach (IList row in clsListOp)
                {
                    IHDPatExamAppoint clsPatExamAppoint = new IHDPatExamAppoint();
                    clsPatExamAppoint.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(row[9]);
                    clsPatExamAppoint.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                    clsPatExamAppoint.dtScheduledDate = DataTransactionMethod.GetDateTimeValue(row[5]);
                    clsPatExamAppoint.strBedLabel = DataTransactionMethod.GetStrValue(row[14]);
                    clsPatExamAppoint.nBedNo = DataTransactionMethod.GetIntValue(row[8]);
                    clsPatExamAppoint.strDeptName = DataTransactionMethod.GetStrValue(row[13]);
                    clsPatExamAppoint.strExamClass = DataTransactionMethod.GetStrValue(row[2]);
                    clsPatExamAppoint.strExamNo = DataTransactionMethod.GetStrValue(row[0]);
                    clsPatExamAppoint.strExamSubClass = DataTransactionMethod.GetStrValue(row[3]);
                    clsPatExamAppoint.strInpNo = DataTransactionMethod.GetStrValue(row[10]);
                    clsPatExamAppoint.strName = DataTransactionMethod.GetStrValue(row[11]);
                    clsPatExamAppoint.strNotice = DataTransactionMethod.GetStrValue(row[6]);
                    clsPatExamAppoint.strPatientID = DataTransactionMethod.GetStrValue(row[7]);
                    clsPatExamAppoint.strReqDept = DataTransactionMethod.GetStrValue(row[1]);
                    clsPatExamAppoint.strSex = DataTransactionMethod.GetStrValue(row[12]);
                    clsListPatExamAppoint.Add(clsPatExamAppoint);
                }
                nResultCount = clsListPatExamAppoint.Count;
            }
            return nResultCount;
        }



        /// <summary>
        /// 根据检查单号分页查询检查申请
        /// </summary>
        public int SearchAppoints(string strHql, ref IHDPatExamAppointList clsListPatExamAppoint)
        {
            int nResultCount = 0;
            IList clsListOp = session.CreateSQLQuery(strHql).List();
            // Clearing keeps nIndex equal to the position of the last appointment added. nIndex
            // starts at -1 and rises by one with each new appointment.
            clsListPatExamAppoint.Clear();
            if (clsListOp != null)
            {
                string strExamNoOne = string.Empty;
                string strExamNoTwo = string.Empty;
                int nIndex = -1;
                foreach (IList row in clsListOp)
                {
                    // Column 0 holds the exam number. A row whose number equals the previous row's
                    // becomes another item of the same appointment. The query must therefore put
                    // all rows of one exam next to each other, or that exam is split into several
                    // entries.
                    strExamNoTwo = DataTransactionMethod.GetStrValue(row[0]);
                    if (strExamNoOne == strExamNoTwo)
                    {
                        // Item columns 15 to 20 hold the item code, item number, item name, cost,
                        // the item's own exam number and its subclass.
                        IHDPatExamItem clsExamItem = new IHDPatExamItem();
                        clsExamItem.strExamItemCode = DataTransactionMethod.GetStrValue(row[15]);
                        clsExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(row[16]);
                        clsExamItem.strExamItem = DataTransactionMethod.GetStrValue(row[17]);
                        clsExamItem.dCosts = DataTransactionMethod.GetDoubleValue(row[18]);
                        clsExamItem.strExamNo = DataTransactionMethod.GetStrValue(row[19]);
                        clsExamItem.strExamSubClass = DataTransactionMethod.GetStrValue(row[20]);
                        clsListPatExamAppoint[nIndex].clsListExamItem.Add(clsExamItem);
                    }
                    else
                    {
                        // A new exam number starts a new appointment. It uses the same column
                        // layout as SearchAppointsByPage and takes its first item from columns 15
                        // to 20.
                        IHDPatExamAppoint clsPatExamAppoint = new IHDPatExamAppoint();
                        //查询病人检查申请信息
                        clsPatExamAppoint.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(row[9]);
                        clsPatExamAppoint.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                        clsPatExamAppoint.dtScheduledDate = DataTransactionMethod.GetDateTimeValue(row[5]);
                        clsPatExamAppoint.strBedLabel = DataTransactionMethod.GetStrValue(row[14]);
                        clsPatExamAppoint.nBedNo = DataTransactionMethod.GetIntValue(row[8]);
                        clsPatExamAppoint.strDeptName = DataTransactionMethod.GetStrValue(row[13]);
                        clsPatExamAppoint.strExamClass = DataTransactionMethod.GetStrValue(row[2]);
                        clsPatExamAppoint.strExamNo = DataTransactionMethod.GetStrValue(row[0]);
                        clsPatExamAppoint.strExamSubClass = DataTransactionMethod.GetStrValue(row[3]);
                        clsPatExamAppoint.strInpNo = DataTransactionMethod.GetStrValue(row[10]);
                        clsPatExamAppoint.strName = DataTransactionMethod.GetStrValue(row[11]);
                        clsPatExamAppoint.strNotice = DataTransactionMethod.GetStrValue(row[6]);
                        clsPatExamAppoint.strPatientID = DataTransactionMethod.GetStrValue(row[7]);
                        clsPatExamAppoint.strReqDept = DataTransactionMethod.GetStrValue(row[1]);
                        clsPatExamAppoint.strSex = DataTransactionMethod.GetStrValue(row[12]);
                        IHDPatExamItem clsExamItem = new IHDPatExamItem();
                        clsExamItem.dCosts = DataTransactionMethod.GetDoubleValue(row[18]);
                        clsExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(row[16]);
                        clsExamItem.strExamItem = DataTransactionMethod.GetStrValue(row[17]);
                        clsExamItem.strExamItemCode = DataTransactionMethod.GetStrValue(row[15]);
                        clsExamItem.strExamNo = DataTransactionMethod.GetStrValue(row[19]);
                        clsExamItem.strExamSubClass = DataTransactionMethod.GetStrValue(row[20]);
                        clsPatExamAppoint.clsListExamItem.Add(clsExamItem);
                        clsListPatExamAppoint.Add(clsPatExamAppoint);
                        nIndex++;
                    }
                    // Remembering the number for the next row drives the grouping. For example,
                    // exam numbers A, A, B give two appointments, with A holding two items. A, B,
                    // A gives three appointments.
                    strExamNoOne = strExamNoTwo;
                }
                // The result counts appointments, not rows, so it can be smaller than the number
                // of rows returned.
                nResultCount = clsListPatExamAppoint.Count;
            }
            return nResultCount;
        }

        /// <summary>
        /// 根据检查单号分页查询检查申请的总记录数
        /// </summary>
        public int SearchAppointsCount(string strHql)
        {
            object clsOp = session.CreateSQLQuery(strHql).UniqueResult();
            // Reads the count as decimal and casts it to int, like SearchPatExamAppointCount, with
            // the same overflow behaviour.
            return (int)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(clsOp);
        }






        public int GetPatExamAppointsList(string strHql, ref IHDPatExamList clsListPatExam)
        {
            int nAppointsCount = 0;
            // Builds full exam requests with their items. Rows are grouped by the exam number in
            // column 3, which is a different key column from the appointment searches.
            IList clsListOp = session.CreateSQLQuery(strHql).List();
            clsListPatExam.Clear();
            // strOldExamNo starts as null and nCountIndex at -1. Because the list is cleared
            // above, nCountIndex always points at the last exam added.
            string strOldExamNo = null;
            int nCountIndex = -1;
            if (clsListOp != null)
            {
                foreach (IList row in clsListOp)
                {
                    string strExamNo = DataTransactionMethod.GetStrValue(row[3]);
                    // An exam number that matches the previous row adds one more item to the
                    // current exam. Rows for one exam must be adjacent.
                    if (strOldExamNo == strExamNo)
                    {
                        IHDPatExamItem clsPatExamItem = new IHDPatExamItem();
                         
                        // Item fields are 5 the item's exam number, 6 item number, 7 item code, 8
                        // item name, 9 cost and 19 subclass.
                        clsPatExamItem.strExamNo = DataTransactionMethod.GetStrValue(row[5]);
                        clsPatExamItem.strExamItem = DataTransactionMethod.GetStrValue(row[8]);
                        clsPatExamItem.strExamItemCode = DataTransactionMethod.GetStrValue(row[7]);
                        clsPatExamItem.dCosts = DataTransactionMethod.GetDoubleValue(row[9]);
                        clsPatExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(row[6]);
                        clsPatExamItem.strExamSubClass = DataTransactionMethod.GetStrValue(row[19]);
                        clsListPatExam[nCountIndex].clsListPatExamItem.Add(clsPatExamItem);
                    }
                    else
                    {
                        IHDPatExam clsPatExam = new IHDPatExam();
                        IHDPatExamItem clsPatExamItem = new IHDPatExamItem();
                        
                        // The exam header is read from columns 0 to 4, 10 to 18 and 20 to 29.
                        // Visit id, visit number and visit date sit at the end, in columns 27 to
                        // 29.
                        clsPatExam.nVistiID = DataTransactionMethod.GetIntValue(row[27]);
                        clsPatExam.nVistiNO = DataTransactionMethod.GetIntValue(row[28]);
                        clsPatExam.dtVisitDate = DataTransactionMethod.GetDateTimeValue(row[29]);
                        clsPatExam.strExamNo = DataTransactionMethod.GetStrValue(row[3]);
                        clsPatExam.strExamClass = DataTransactionMethod.GetStrValue(row[0]);
                        clsPatExam.strExamSubClass = DataTransactionMethod.GetStrValue(row[4]);
                        // Column 20 is read as a char to give IHDEnumExamMode. The priority at
                        // column 18 below is read as an int to give its enum.
                        clsPatExam.eExamMode = DataTransactionMethod.GetEnumValue<IHDEnumExamMode>(DataTransactionMethod.GetCharValue(row[20]));
                        clsPatExam.strFacility = DataTransactionMethod.GetStrValue(row[21]);
                        clsPatExam.dtScheculedDateTime = DataTransactionMethod.GetDateTimeValue(row[22]);
                        clsPatExam.strExamGroup = DataTransactionMethod.GetStrValue(row[23]);
                        clsPatExam.strReqPhysician = DataTransactionMethod.GetStrValue(row[1]);
                        clsPatExam.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[2]);
                        clsPatExam.strReqDeptName = DataTransactionMethod.GetStrValue(row[25]);
                        clsPatExam.strReqDeptCode = DataTransactionMethod.GetStrValue(row[24]);
                        clsPatExam.strExamReason = DataTransactionMethod.GetStrValue(row[10]);
                        clsPatExam.strClinSymp = DataTransactionMethod.GetStrValue(row[11]);
                        clsPatExam.strPhysSign = DataTransactionMethod.GetStrValue(row[12]);
                        clsPatExam.strRelevantLabTest = DataTransactionMethod.GetStrValue(row[13]);
                        clsPatExam.strRelevantDiag = DataTransactionMethod.GetStrValue(row[14]);
                        clsPatExam.strClinDiag = DataTransactionMethod.GetStrValue(row[15]);
                        clsPatExam.strReqMemo = DataTransactionMethod.GetStrValue(row[16]);
                        clsPatExam.strPerformedBy = DataTransactionMethod.GetStrValue(row[17]);
                        clsPatExam.strPerformedByName = DataTransactionMethod.GetStrValue(row[26]);
                        clsPatExam.ePriorityIndicator = DataTransactionMethod.GetEnumValue<IHDEnumPatExamAppoPriIndi>(DataTransactionMethod.GetIntValue(row[18]));
                        
                        // The first row of each exam also supplies that exam's first item, from
                        // the same columns as the matching branch above.
                        clsPatExamItem.strExamNo = DataTransactionMethod.GetStrValue(row[5]);
                        clsPatExamItem.strExamItem = DataTransactionMethod.GetStrValue(row[8]);
                        clsPatExamItem.strExamItemCode = DataTransactionMethod.GetStrValue(row[7]);
                        clsPatExamItem.dCosts = DataTransactionMethod.GetDoubleValue(row[9]);
                        clsPatExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(row[6]);
                        clsPatExamItem.strExamSubClass = DataTransactionMethod.GetStrValue(row[19]);
                        clsPatExam.clsListPatExamItem.Add(clsPatExamItem);
                        clsListPatExam.Add(clsPatExam);
                        nCountIndex = nCountIndex + 1;
                    }
                    // Example: rows for exams X, X, X, Y give two exams, with X holding three
                    // items.
                    strOldExamNo = strExamNo;
                }
                // The result counts exams, not rows.
                nAppointsCount = clsListPatExam.Count;
            }
            return nAppointsCount;
        }


        public int SearchPatExamAppoint(string strHql, ref IHDPatExamAppointList clsListPatExamAppoint)
        {
            int nResultCount = 0;
            // Works like SearchAppoints, but this query includes a result-status column.
            IList clsListOp = session.CreateSQLQuery(strHql).List();
            clsListPatExamAppoint.Clear();
            if (clsListOp != null)
            {
                string strExamNoOne = string.Empty;
                string strExamNoTwo = string.Empty;
                int nIndex = -1;
                foreach (IList row in clsListOp)
                {
                    // Column 0 again decides whether the row continues the previous appointment or
                    // starts a new one.
                    strExamNoTwo = DataTransactionMethod.GetStrValue(row[0]);
                    if (strExamNoOne == strExamNoTwo)
                    {
                        IHDPatExamItem clsExamItem = new IHDPatExamItem();
                        // Item columns move up by one compared with SearchAppoints. They are 16
                        // code, 17 item number, 18 item name, 19 cost, 20 the item's exam number
                        // and 21 subclass.
                        clsExamItem.dCosts = DataTransactionMethod.GetDoubleValue(row[19]);
                        clsExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(row[17]);
                        clsExamItem.strExamItem = DataTransactionMethod.GetStrValue(row[18]);
                        clsExamItem.strExamItemCode = DataTransactionMethod.GetStrValue(row[16]);
                        clsExamItem.strExamNo = DataTransactionMethod.GetStrValue(row[20]);
                        clsExamItem.strExamSubClass = DataTransactionMethod.GetStrValue(row[21]);
                        clsListPatExamAppoint[nIndex].clsListExamItem.Add(clsExamItem);
                    }
                    else
                    {
                        IHDPatExamAppoint clsPatExamAppoint = new IHDPatExamAppoint();
                        //查询病人检查申请信息
                        clsPatExamAppoint.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(row[10]);
                        clsPatExamAppoint.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                        clsPatExamAppoint.dtScheduledDate = DataTransactionMethod.GetDateTimeValue(row[5]);
                        // Column 7 is read as a char to give IHDEnumResultStatus. The columns
                        // after it sit one place later than in SearchAppoints: 8 patient id, 9 bed
                        // number, 10 birth date, 11 inpatient number, 12 name, 13 sex, 14
                        // department name and 15 bed label.
                        clsPatExamAppoint.eReultStatus = DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(row[7]));
                        clsPatExamAppoint.strBedLabel = DataTransactionMethod.GetStrValue(row[15]);
                        clsPatExamAppoint.nBedNo = DataTransactionMethod.GetIntValue(row[9]);
                        clsPatExamAppoint.strDeptName = DataTransactionMethod.GetStrValue(row[14]);
                        clsPatExamAppoint.strExamClass = DataTransactionMethod.GetStrValue(row[2]);
                        clsPatExamAppoint.strExamNo = DataTransactionMethod.GetStrValue(row[0]);
                        clsPatExamAppoint.strExamSubClass = DataTransactionMethod.GetStrValue(row[3]);
                        clsPatExamAppoint.strInpNo = DataTransactionMethod.GetStrValue(row[11]);
                        clsPatExamAppoint.strName = DataTransactionMethod.GetStrValue(row[12]);
                        clsPatExamAppoint.strNotice = DataTransactionMethod.GetStrValue(row[6]);
                        clsPatExamAppoint.strPatientID = DataTransactionMethod.GetStrValue(row[8]);
                        clsPatExamAppoint.strReqDept = DataTransactionMethod.GetStrValue(row[1]);
                        clsPatExamAppoint.strSex = DataTransactionMethod.GetStrValue(row[13]);
                        IHDPatExamItem clsExamItem = new IHDPatExamItem();
                        clsExamItem.dCosts = DataTransactionMethod.GetDoubleValue(row[19]);
                        clsExamItem.nExamItemNo = DataTransactionMethod.GetIntValue(row[17]);
                        clsExamItem.strExamItem = DataTransactionMethod.GetStrValue(row[18]);
                        clsExamItem.strExamItemCode = DataTransactionMethod.GetStrValue(row[16]);
                        clsExamItem.strExamNo = DataTransactionMethod.GetStrValue(row[20]);
                        clsExamItem.strExamSubClass = DataTransactionMethod.GetStrValue(row[21]);
                        clsPatExamAppoint.clsListExamItem.Add(clsExamItem);
                        clsListPatExamAppoint.Add(clsPatExamAppoint);
                        // nIndex follows the position of the appointment just added, so the next
                        // matching rows attach their items to it.
                        nIndex++;
                    }
                    strExamNoOne = strExamNoTwo;
                }
                // The count is the number of distinct runs of exam numbers. For example, rows A,
                // A, B return 2.
                nResultCount = clsListPatExamAppoint.Count;
            }
            return nResultCount;
        }

        #endregion
    }
}
