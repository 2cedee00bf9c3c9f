/*
 * Runs caller-built native SQL strings through the inherited NHibernate session and turns the
 * results into a count, a paged query string or lists of operations. The count reader expects one
 * scalar, and OpenSQL hands paging to IHDFormatSQL with this same session. The two list readers
 * walk each row as an object array by fixed column position, with different layouts:
 * GetPatOperOrderList reads columns 0 to 51 and GetPatScheduleOperOrderList reads 0 to 37. Both
 * fold consecutive rows that share operation ID, patient ID and visit ID into one IHDOperation, so
 * the SQL must return each operation's rows next to each other.
 */
using System;
using System.Collections.Generic;
using ModelMapping;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// Holds no state of its own; every method works through the inherited session and the static
    /// DataTransactionMethod converters.
    /// </summary>
    public class IHDOperationListDAO : BaseDAO, IIHDOperationListDAO
    {
        public IHDOperationListDAO(NHibernate.ISession session) : base(session) { }

        /// <summary>
        /// Executes strHql as native SQL, not HQL, and takes its single result with UniqueResult,
        /// which throws if the query yields more than one row. The converted value is unwrapped
        /// with .Value, so the query must produce something GetIntValue can turn into a number. On
        /// success the count goes out through nCount and the method returns 1.
        /// </summary>
        public int SearchPatScheduleOperOrderCount(string strHql, ref int nCount)
        {
            int nReturn = 0;
            object count = session.CreateSQLQuery(strHql).UniqueResult();
            nCount = (DataTransactionMethod.GetIntValue(count)).Value;
            // Reached only when the query and the conversion did not throw; failures surface as
            // exceptions, not as a 0 return.
            nReturn = 1;
            return nReturn;
        }


        /// <summary>
        /// Pure delegation: the paging logic lives in IHDFormatSQL.OpenSQL, which receives this
        /// DAO's session and gets nPageCount by ref.
        /// </summary>
        public string OpenSQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL)
        {
            return IHDFormatSQL.OpenSQL(nPageIndex, nPageSize, nRecordCount, ref nPageCount, strSQL, session);
        }

        /// <summary>
        /// Clears the caller's list, then builds one IHDOperation per run of adjacent rows with
        /// equal operation, patient and visit keys; each row in a run adds one IHDOperationName.
        /// Example: rows keyed (1,A,1) name X, (1,A,1) name Y and (2,A,1) name Z give two
        /// operations, the first holding X and Y, and the method returns 2. If the SQL returned
        /// (1,A,1), (2,A,1), (1,A,1), operation 1 would appear twice.
        /// </summary>
        public int GetPatOperOrderList(string strHql, ref EMRS.DataModel.IHDOperationList clsListOperation)
        {
            int nReturn = 0;
            (clsListOperation).Clear();
            // Keys of the last operation added. Starting them at null means the first row always
            // opens a new operation, because the keys built below come from ToString and are never
            // null.
            string strTmpPatientID = null;
            string strTmpOperID = null;
            string strTmpVisitID = null;
            // Index of the last operation in clsListOperation. It starts at -1 and is bumped after
            // each Add, so it stays equal to Count - 1 because the list was cleared first.
            int nCountTmpDiag = -1;
            // CreateSQLQuery runs strHql as native SQL; each result row arrives as an object array
            // indexed by column position.
            System.Collections.IList list = session.CreateSQLQuery(strHql).List();

            foreach (object[] each in list)
            {
                // Keys are compared as strings: column 20 is the operation ID, 28 the patient ID
                // and 38 the visit ID, and the same columns feed the matching fields further down.
                string strOperID = DataTransactionMethod.GetIntValue(each[20]).ToString();
                string strPatientID = DataTransactionMethod.GetStrValue(each[28]).ToString();
                string strVisitID = DataTransactionMethod.GetIntValue(each[38]).ToString();
                // A match means this row only adds another operation name to the operation at
                // nCountTmpDiag; the operation-level columns of the row are ignored.
                if (strTmpOperID == strOperID && strTmpPatientID == strPatientID && strTmpVisitID == strVisitID)
                {
                    EMRS.DataModel.IHDOperationName operationName = new EMRS.DataModel.IHDOperationName();
                    operationName.strOperation= DataTransactionMethod.GetStrValue(each[41]);
                    operationName.strOperationCode= DataTransactionMethod.GetStrValue(each[39]);
                    // Scale in column 40 is taken raw via ToString rather than through
                    // GetStrValue, and it stays unset when the column is null; the new-operation
                    // branch does the same.
                    if(each[40] != null)
                    {
                        operationName.strOperatonScale = each[40].ToString();
                    }
                    operationName.strWoundGrade = DataTransactionMethod.GetStrValue(each[43]);
                    operationName.nOperationNo = DataTransactionMethod.GetIntValue(each[42]);
                    operationName.strPatientID = DataTransactionMethod.GetStrValue(each[28]);
                    operationName.nVisitID = DataTransactionMethod.GetIntValue(each[38]);
                    // Each name also carries its parent's patient, visit and operation keys.
                    operationName.nOperID = DataTransactionMethod.GetIntValue(each[20]);
                    (clsListOperation)[nCountTmpDiag].clsListOperationName.Add(operationName);
                }
                else
                {
                    // First row of a new key run: it fills the operation from columns 0 to 38 and
                    // 44 to 51, and its first name from columns 39 to 43.
                    EMRS.DataModel.IHDOperation operation = new EMRS.DataModel.IHDOperation();
                    EMRS.DataModel.IHDOperationName operationName = new EMRS.DataModel.IHDOperationName();
                    // This reader always marks the status NotUpdated, unlike
                    // GetPatScheduleOperOrderList, which derives it from a column.
                    operation.eOperResultStatus = EMRS.DataModel.IHDEnumOperationResultStatus.NotUpdated;
                    operation.dtAnesStartDateTime = DataTransactionMethod.GetDateTimeValue(each[0]);
                    operation.strAnesthesiaAssistant = DataTransactionMethod.GetStrValue(each[1]);
                    operation.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(each[2]);
                    operation.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(each[3]);
                    operation.dtArriveDateTime = DataTransactionMethod.GetDateTimeValue(each[4]);
                    operation.nBloodLossed = DataTransactionMethod.GetIntValue(each[5]);
                    operation.strBloodTranDoctor = DataTransactionMethod.GetStrValue(each[6]);
                    operation.nBloodTransfered = DataTransactionMethod.GetIntValue(each[7]);
                    operation.strDeptStayed = DataTransactionMethod.GetStrValue(each[8]);
                    operation.strDiagAfterOperation = DataTransactionMethod.GetStrValue(each[9]);
                    operation.strDiagBeforeOperation = DataTransactionMethod.GetStrValue(each[10]);
                    // Coded columns are read as integers, turned into enum values by GetEnumValue,
                    // then cast to the nullable enum type the property uses.
                    operation.eEmergencyIndicator = (EMRS.DataModel.IHDEnumEmergencyIndicator?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumEmergencyIndicator>(DataTransactionMethod.GetIntValue(each[11]));
                    operation.dtEndDateTime = DataTransactionMethod.GetDateTimeValue(each[12]);
                    operation.strFirstAssistant = DataTransactionMethod.GetStrValue(each[13]);
                    operation.strFirstOperationNurse = DataTransactionMethod.GetStrValue(each[14]);
                    operation.strFirstSupplyNurse = DataTransactionMethod.GetStrValue(each[15]);
                    operation.strFourthAssistant = DataTransactionMethod.GetStrValue(each[16]);
                    operation.nInFluidsAmount = DataTransactionMethod.GetIntValue(each[17]);
                    operation.eIsolationIndicator = (EMRS.DataModel.IHDEnumIsolationIndicator?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumIsolationIndicator>(DataTransactionMethod.GetIntValue(each[18]));
                    operation.eNurseShiftIndicator = (EMRS.DataModel.IHDEnumNurseShiftIndicator?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumNurseShiftIndicator>(DataTransactionMethod.GetIntValue(each[19]));
                    operation.nOperID = DataTransactionMethod.GetIntValue(each[20]);
                    operation.strOperatingDept = DataTransactionMethod.GetStrValue(each[21]);
                    operation.strOperatingRoomNo = DataTransactionMethod.GetStrValue(each[22]);
                    operation.strOperatingRoom = DataTransactionMethod.GetStrValue(each[23]);
                    // Column 24 is read with GetCharValue instead of GetIntValue, so the operation
                    // class code is expected as a character.
                    operation.eOperationClass = (EMRS.DataModel.IHDEnumOperationClass?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumOperationClass>(DataTransactionMethod.GetCharValue(each[24]));
                    operation.strOperationScale = DataTransactionMethod.GetStrValue(each[25]);
                    operation.nOutFluidsAmount = DataTransactionMethod.GetIntValue(each[26]);
                    operation.strPatientCondition = DataTransactionMethod.GetStrValue(each[27]);
                    operation.strPatientID = DataTransactionMethod.GetStrValue(each[28]);
                    operation.dtReturnDateTime = DataTransactionMethod.GetDateTimeValue(each[29]);
                    operation.eSatisfactionDegree = (EMRS.DataModel.IHDEnumSatisfactionDegree?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumSatisfactionDegree>(DataTransactionMethod.GetIntValue(each[30]));
                    operation.strSecondAssistant = DataTransactionMethod.GetStrValue(each[31]);
                    operation.strSecondOperationNurse = DataTransactionMethod.GetStrValue(each[32]);
                    operation.strSecondSupplyNurse = DataTransactionMethod.GetStrValue(each[33]);
                    operation.eSmoothIndicator = (EMRS.DataModel.IHDEnumSmoothIndicator?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumSmoothIndicator>(DataTransactionMethod.GetIntValue(each[34]));
                    operation.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(each[35]);
                    operation.strSurgeon = DataTransactionMethod.GetStrValue(each[36]);
                    operation.strThirdAssistant = DataTransactionMethod.GetStrValue(each[37]);
                    operation.nVisitID = DataTransactionMethod.GetIntValue(each[38]);
                    // Name fields here use the same columns 39 to 43 as the append branch above,
                    // which keeps the first name consistent with later ones.
                    operationName.strOperationCode = DataTransactionMethod.GetStrValue(each[39]);
                    if(each[40] != null)
                    {
                        operationName.strOperatonScale = each[40].ToString();
                    }
                    operationName.strOperation = DataTransactionMethod.GetStrValue(each[41]);
                    operationName.nOperationNo = DataTransactionMethod.GetIntValue(each[42]);
                    operationName.strWoundGrade = DataTransactionMethod.GetStrValue(each[43]);
                    operation.strDeptStayedName = DataTransactionMethod.GetStrValue(each[44]);
                    /* 增加手术间名称和手术室名称*/
                    if(each[45] != null)
                    {
                        // Room and department names in columns 45 and 46 are left unset when null
                        // rather than converted.
                        operation.strOperationRoomName = each[45].ToString();
                    }
                    if(each[46] != null)
                    {
                        operation.strOperationDeptName = each[46].ToString();
                    }
                    operation.strNotesOnOperation = DataTransactionMethod.GetStrValue(each[47]);
                    operation.nSequence = DataTransactionMethod.GetIntValue(each[48]);
                    operation.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(each[49]);
                    operation.strReqBy = DataTransactionMethod.GetStrValue(each[50]);
                    operation.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(each[51]);

                    // Name keys repeat columns 28, 38 and 20 so each name links back to this
                    // operation.
                    operationName.strPatientID = DataTransactionMethod.GetStrValue(each[28]);
                    operationName.nVisitID = DataTransactionMethod.GetIntValue(each[38]);
                    operationName.nOperID = DataTransactionMethod.GetIntValue(each[20]);
                    operation.clsListOperationName.Add(operationName);

                    (clsListOperation).Add(operation);
                    // Incremented only after Add, so the index points at the operation just
                    // appended.
                    nCountTmpDiag = nCountTmpDiag + 1;
                    strTmpOperID = strOperID;
                    strTmpPatientID = strPatientID;
                    strTmpVisitID = strVisitID;
                }
            }
                // Returns the number of grouped operations, not rows; an empty result leaves the
                // list empty and returns 0.
                nReturn = (clsListOperation).Count;
            return nReturn;
        }

        /// <summary>
        /// Same grouping as GetPatOperOrderList over a shorter layout. The operation ID is in
        /// column 37, the patient ID in 16 and the visit ID in 22, and the name fields are in
        /// columns 23 to 25, with no operation code or wound grade. countTmpOper plays the role of
        /// nCountTmpDiag.
        /// </summary>
        public int GetPatScheduleOperOrderList(string strHql, ref EMRS.DataModel.IHDOperationList clsListOperation)
        {
            int nReturn = 0;
            ((List<EMRS.DataModel.IHDOperation>)clsListOperation).Clear();
            String strTmpOperID = null;
            String strTmpPatientID = null;
            String strTmpVisitID = null;
            int countTmpOper = -1;

            System.Collections.IList list = session.CreateSQLQuery(strHql).List();
            foreach (object[] each in list)
            {
                // The key columns differ from the other reader, so a query built for one layout
                // does not fit the other.
                String operID = DataTransactionMethod.GetIntValue(each[37]).ToString();
                String patientID = DataTransactionMethod.GetStrValue(each[16]).ToString();
                String visitID = DataTransactionMethod.GetIntValue(each[22]).ToString();
                // Matching keys add only a name (columns 23 to 25 plus the three keys) to the last
                // operation.
                if (strTmpOperID == operID && patientID == strTmpPatientID && visitID == strTmpVisitID)
                {
                    EMRS.DataModel.IHDOperationName operationName = new EMRS.DataModel.IHDOperationName();
                    operationName.strOperation = DataTransactionMethod.GetStrValue(each[24]);
                    if (each[23] != null)
                    {
                        operationName.strOperatonScale = each[23].ToString();
                    }
                    operationName.nOperationNo = DataTransactionMethod.GetIntValue(each[25]);
                    operationName.strPatientID = DataTransactionMethod.GetStrValue(each[16]);
                    operationName.nVisitID = DataTransactionMethod.GetIntValue(each[22]);
                    operationName.nOperID = DataTransactionMethod.GetIntValue(each[37]);
                    ((List<EMRS.DataModel.IHDOperation>)clsListOperation)[countTmpOper].clsListOperationName.Add(operationName);
                }
                else
                {
                    EMRS.DataModel.IHDOperation operation = new EMRS.DataModel.IHDOperation();
                    EMRS.DataModel.IHDOperationName operationName = new EMRS.DataModel.IHDOperationName();
                    // Columns 0 to 22 fill people, departments, diagnosis and keys; this layout
                    // has no anesthesia, arrival or end times and no fluid or blood amounts.
                    operation.strAnesthesiaAssistant = DataTransactionMethod.GetStrValue(each[0]);
                    operation.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(each[1]);
                    operation.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(each[2]);
                    operation.strBloodTranDoctor = DataTransactionMethod.GetStrValue(each[3]);
                    operation.strDeptStayed = DataTransactionMethod.GetStrValue(each[4]);
                    operation.strDiagBeforeOperation = DataTransactionMethod.GetStrValue(each[5]);
                    operation.strFirstAssistant = DataTransactionMethod.GetStrValue(each[6]);
                    operation.strFirstOperationNurse = DataTransactionMethod.GetStrValue(each[7]);
                    operation.strFirstSupplyNurse = DataTransactionMethod.GetStrValue(each[8]);
                    operation.strFourthAssistant = DataTransactionMethod.GetStrValue(each[9]);
                    operation.eIsolationIndicator =(EMRS.DataModel.IHDEnumIsolationIndicator?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumIsolationIndicator>(DataTransactionMethod.GetIntValue(each[10]));
                    operation.strOperatingDept = DataTransactionMethod.GetStrValue(each[11]);
                    operation.strOperatingRoomNo = DataTransactionMethod.GetStrValue(each[12]);
                    operation.strOperatingRoom = DataTransactionMethod.GetStrValue(each[13]);
                    operation.strOperationScale = DataTransactionMethod.GetStrValue(each[14]);
                    operation.strPatientCondition = DataTransactionMethod.GetStrValue(each[15]);
                    operationName.strPatientID = DataTransactionMethod.GetStrValue(each[16]);
                    operation.strPatientID = DataTransactionMethod.GetStrValue(each[16]);
                    operation.strSecondAssistant = DataTransactionMethod.GetStrValue(each[17]);
                    operation.strSecondOperationNurse = DataTransactionMethod.GetStrValue(each[18]);
                    operation.strSecondSupplyNurse = DataTransactionMethod.GetStrValue(each[19]);
                    operation.strSurgeon = DataTransactionMethod.GetStrValue(each[20]);
                    operation.strThirdAssistant = DataTransactionMethod.GetStrValue(each[21]);
                    operation.nVisitID = DataTransactionMethod.GetIntValue(each[22]);
                    operationName.nVisitID = DataTransactionMethod.GetIntValue(each[22]);

                    if (each[23] != null)
                    {
                        operationName.strOperatonScale = each[23].ToString();
                    }
                    operationName.strOperation = DataTransactionMethod.GetStrValue(each[24]);
                    operationName.nOperationNo = DataTransactionMethod.GetIntValue(each[25]);
                    operation.strDeptStayedName = DataTransactionMethod.GetStrValue(each[26]);
                    /* 新增手术间和手术室名*/
                    if (each[27] != null)
                    {
                        operation.strOperationRoomName = each[27].ToString();
                    }
                    if (each[28] != null)
                    {
                        operation.strOperationDeptName = each[28].ToString();
                    }
                    // Column 29 maps 0 to NotArranged and 1 to Arranged. Any other value, or one
                    // GetIntValue cannot convert, leaves eOperResultStatus as the new IHDOperation
                    // had it.
                    if (DataTransactionMethod.GetIntValue(each[29]) == 0)
                        operation.eOperResultStatus=  EMRS.DataModel.IHDEnumOperationResultStatus.NotArranged;
                    else if (DataTransactionMethod.GetIntValue(each[29]) == 1)
                        operation.eOperResultStatus = EMRS.DataModel.IHDEnumOperationResultStatus.Arranged;
                    operation.strReqBy = DataTransactionMethod.GetStrValue(each[30]);
                    operation.strNotesOnOperation = DataTransactionMethod.GetStrValue(each[31]);
                    // strErrorComment and nBedNo (column 36) are filled only by this reader.
                    operation.strErrorComment = DataTransactionMethod.GetStrValue(each[32]);
                    operation.nSequence = DataTransactionMethod.GetIntValue(each[33]);
                    operation.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(each[34]);
                    operation.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(each[35]);
                    operation.nBedNo = DataTransactionMethod.GetIntValue(each[36]);
                    operation.nOperID = DataTransactionMethod.GetIntValue(each[37]);
                    operationName.nOperID = DataTransactionMethod.GetIntValue(each[37]);
                    operation.clsListOperationName.Add(operationName);
                    (clsListOperation).Add(operation);
                    // Bumped after Add so it indexes the operation just appended, which the next
                    // matching row extends.
                    countTmpOper = countTmpOper + 1;
                    strTmpOperID = operID;
                    strTmpPatientID = patientID;
                    strTmpVisitID = visitID;
                }
            }
            {
                // Count of grouped operations; 0 when the query returns no rows.
                nReturn = ((List<EMRS.DataModel.IHDOperation>)clsListOperation).Count;
            }
            return nReturn;
        }
    }
}
