/*
 * Reads operation details with native SQL and loads them into a model the caller supplies. One
 * method reads the scheduled operation tables and the other the performed-operation tables. Both
 * take the header fields from the first row and append every row, the first included, as one
 * executed-operation entry, so a query joined to several operation names yields one header and
 * several entries. Column positions are fixed by the select order the rules class builds, so
 * changing one side without the other moves values into the wrong fields. Each returns the number
 * of rows read, and zero rows leave the model untouched.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using NHibernate.Linq;
using ModelMapping;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术扩展信息的数据操作类
    /// </summary>
    public class IHDOperationExpInfoDAO : BaseDAO, IIHDOperationExpInfoDAO
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session">数据会话</param>
        public IHDOperationExpInfoDAO(NHibernate.ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 查询手术申请单的手术信息
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsOperationExpInfo">手术扩展信息Model</param>
        /// <returns></returns>
        public int GetOperationScheduleInfo(string strHql, ref IHDOperationExpInfo clsOperationExpInfo)
        {
            int nReturnNum = 0;
            // Native SQL rather than HQL, because the statement names database tables and uses
            // Oracle outer-join syntax; each result row arrives as an object array.
            ISQLQuery qry = session.CreateSQLQuery(strHql);
            IList list = qry.List();
            IEnumerator enumerator = list.GetEnumerator();
            int i = 0;
            while (enumerator.MoveNext())
            {
                object[] objs = (object[])enumerator.Current;
                // The counter only records that the header is filled: the first row sets it, and
                // later rows go straight to the list entry.
                if (i == 0)
                {

                    clsOperationExpInfo.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(objs[3]);
                    clsOperationExpInfo.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(objs[2]);
                    clsOperationExpInfo.strOperationScale = DataTransactionMethod.GetStrValue(objs[0]);
                    clsOperationExpInfo.strSurgeon = DataTransactionMethod.GetStrValue(objs[1]);
                    clsOperationExpInfo.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(objs[6]);
                    clsOperationExpInfo.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(objs[7]);
                    clsOperationExpInfo.strReqBy = DataTransactionMethod.GetStrValue(objs[9]);
                    clsOperationExpInfo.nOperID = DataTransactionMethod.GetIntValue(objs[10]);
                    // ACK_INDICATOR (position 8) equal to 1 maps to complete and 0 to unexecuted;
                    // null or any other value leaves eOperResultStatus as the caller set it.
                    if(DataTransactionMethod.GetIntValue(objs[8]) == 1 && DataTransactionMethod.GetIntValue(objs[8]).HasValue)
                        clsOperationExpInfo.eOperResultStatus = IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_COMPLETE;
                    else if(DataTransactionMethod.GetIntValue(objs[8]) == 0 && DataTransactionMethod.GetIntValue(objs[8]).HasValue)
                        clsOperationExpInfo.eOperResultStatus = IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_UNEXECUTED;
                    i++;
                }
                // Positions 4 and 5 are the operation number and name; because of the outer join,
                // a schedule with no name rows still yields one entry built from null columns.
                IHDOperationExecuted clsOperationExecuted = new IHDOperationExecuted();
                clsOperationExecuted.nItemNo = DataTransactionMethod.GetIntValue(objs[4]);
                clsOperationExecuted.strOperation = DataTransactionMethod.GetStrValue(objs[5]);
                // Entries are appended, not replaced, so the caller's list must already exist and
                // anything already in it stays ahead of the new rows.
                clsOperationExpInfo.clslistOperationExecuted.Add(clsOperationExecuted);
                nReturnNum++;
            }
            return nReturnNum;
        }

        /// <summary>
        /// 查询手术表的手术信息
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsOperationExpInfo">手术扩展信息Model</param>
        /// <returns></returns>
        public int GetOperationExpInfo(string strHql, ref IHDOperationExpInfo clsOperationExpInfo)
        {
            int nReturnNum = 0;
            ISQLQuery qry = session.CreateSQLQuery(strHql);
            IList list = qry.List();
            IEnumerator enumerator = list.GetEnumerator();
            int i = 0;
            while (enumerator.MoveNext())
            {
                object[] objs = (object[])enumerator.Current;
                if (i == 0)
                {

                    // The class column is read as a character, converted to the enum and cast to
                    // the nullable enum type the model holds.
                    clsOperationExpInfo.eOperationClass = (IHDEnumOperationClass?)DataTransactionMethod.GetEnumValue<IHDEnumOperationClass>(DataTransactionMethod.GetCharValue(objs[2]));
                    clsOperationExpInfo.nOperID = DataTransactionMethod.GetIntValue(objs[0]);
                    clsOperationExpInfo.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(objs[5]);
                    clsOperationExpInfo.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(objs[4]);
                    clsOperationExpInfo.strOperationScale = DataTransactionMethod.GetStrValue(objs[1]);
                    clsOperationExpInfo.strSurgeon = DataTransactionMethod.GetStrValue(objs[3]);
                    // Rows from the performed-operation tables always set the status to operated;
                    // no indicator column is read on this path.
                    clsOperationExpInfo.eOperResultStatus = IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_OPERATED;
                    clsOperationExpInfo.strReqBy = DataTransactionMethod.GetStrValue(objs[8]);
                    clsOperationExpInfo.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(objs[9]);
                    clsOperationExpInfo.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(objs[10]);
                    i++;
                }
                IHDOperationExecuted clsOperationExecuted = new IHDOperationExecuted();
                clsOperationExecuted.nItemNo = DataTransactionMethod.GetIntValue(objs[6]);
                clsOperationExecuted.strOperation = DataTransactionMethod.GetStrValue(objs[7]);
                clsOperationExpInfo.clslistOperationExecuted.Add(clsOperationExecuted);
                nReturnNum++;
            }
            return nReturnNum;
        }
    }
}
