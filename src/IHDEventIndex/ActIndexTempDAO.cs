/*
 * Moves activity index rows between the API type IHDActIndexTemp and the mapped entity
 * ActIndexTemp, using the NHibernate session held by BaseDAO. Save copies one record into a new
 * entity and flushes it, Load runs caller-supplied HQL and copies each entity back into a fresh
 * IHDActIndexTempList, and Del removes whatever an HQL query matches. ExecProc inserts a whole
 * list in one stored procedure call by packing each of 27 columns into one '&'-terminated string.
 * TakeExecProc builds that call as a raw ADO.NET command on the session's connection and joins it
 * to any active session transaction. ExecSql and FetchNewID run native SQL that yields one scalar.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// Each instance works only through the session given to its constructor, so all of its writes
    /// share that session's transaction and flush state.
    /// </summary>
    public class ActIndexTempDAO : BaseDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public ActIndexTempDAO(ISession session) : base(session)
        { }

        /// <summary>
        /// 插入单条活动索引关系表
        /// </summary>
        /// <param name="clsActIndexTemp"></param>
        /// <returns></returns>
        public Int32 Save(IHDActIndexTemp clsActIndexTemp)
        {
            // The code is 1 on every return; failures come out as NHibernate exceptions, never as
            // a different value.
            Int32 nRetCode = 1;
            ActIndexTemp clsActIndexTempORM = new ActIndexTemp();

            // The copy is field by field with no checks: null strings and null dates pass straight
            // into the entity, and the mapping decides whether the database accepts them.
            clsActIndexTempORM.ActLastModifyTime = clsActIndexTemp.dtAcLastModifyTime;
            clsActIndexTempORM.ActEndTime = clsActIndexTemp.dtActEndTime;
            clsActIndexTempORM.ActRecordTime = clsActIndexTemp.dtActRecordTime;
            clsActIndexTempORM.ActTime = clsActIndexTemp.dtActTime;
            clsActIndexTempORM.VisitDate = clsActIndexTemp.dtVisitDate;
            clsActIndexTempORM.VisitId = clsActIndexTemp.nVisitID;
            clsActIndexTempORM.ActClassCode = clsActIndexTemp.strActClassCode;
            clsActIndexTempORM.ActClientId = clsActIndexTemp.strActClientId;
            clsActIndexTempORM.ActCode = clsActIndexTemp.strActCode;
            clsActIndexTempORM.ActDepict = clsActIndexTemp.strActDepict;
            clsActIndexTempORM.ActKeyword = clsActIndexTemp.strActKeyWord;
            clsActIndexTempORM.ActLocation = clsActIndexTemp.strActLocation;
            clsActIndexTempORM.ActStatusCode = clsActIndexTemp.strActStatusCode;
            clsActIndexTempORM.ActStatusDepict = clsActIndexTemp.strActStatusDepict;
            clsActIndexTempORM.ActSubclassCode = clsActIndexTemp.strActSubClassCode;
            clsActIndexTempORM.ActTitle = clsActIndexTemp.strActTitle;
            clsActIndexTempORM.Index1 = clsActIndexTemp.strIndex1;
            clsActIndexTempORM.Index2 = clsActIndexTemp.strIndex2;
            clsActIndexTempORM.Index3 = clsActIndexTemp.strIndex3;
            clsActIndexTempORM.Object = clsActIndexTemp.strObject;
            clsActIndexTempORM.ObjectId = clsActIndexTemp.strObjectId;
            // The operator id is stored as the text produced by Convert.ToString rather than as
            // the typed value, and Load does not read OperatorId back, so this field does not
            // round-trip through Load.
            clsActIndexTempORM.OperatorId = Convert.ToString(clsActIndexTemp.eActOperatorId);
            clsActIndexTempORM.QryIndex1 = clsActIndexTemp.strQryIndex1;
            clsActIndexTempORM.QryIndex2 = clsActIndexTemp.strQryIndex2;
            clsActIndexTempORM.QryIndex3 = clsActIndexTemp.strQryIndex3;
            clsActIndexTempORM.Subject = clsActIndexTemp.strSubject;
            clsActIndexTempORM.SubjectId = clsActIndexTemp.strSubjectId;
            // A null serial number is saved as 0 (lSerialNo null gives SerialNo 0m), so once
            // stored a missing value looks the same as a real 0.
            clsActIndexTempORM.SerialNo = (decimal)clsActIndexTemp.lSerialNo.GetValueOrDefault();

            // Save queues the insert and Flush sends it at once, so database errors surface inside
            // this call rather than at a later flush or commit.
            session.Save(clsActIndexTempORM);
            session.Flush();
            return nRetCode;
        }

        /// <summary>
        /// 删除单条活动索引关系表
        /// </summary>
        /// <param name="strQry"></param>
        /// <returns></returns>
        public Int32 Del(string strQry)
        {
            // ISession.Delete(string) treats the argument as an HQL query, loads every matching
            // entity, deletes it and returns how many were deleted; Flush then sends the DELETE
            // statements. A query that matches nothing returns 0.
            Int32 nRet = session.Delete(strQry);
            session.Flush();
            return nRet;
        }

        /// <summary>
        /// 查询 活动索引关系表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListActIndexTemp"></param>
        /// <returns></returns>
        public Int32 Load(string strHql, ref IHDActIndexTempList clsListActIndexTemp)
        {
            Int32 nRetCode = 0;
            IQuery iQue = session.CreateQuery(strHql);
            IList<ActIndexTemp> lstActIndexTemp = iQue.List<ActIndexTemp>();

            // The ref argument is replaced with a new list, so anything the caller passed in is
            // dropped and the result holds only this query's rows.
            clsListActIndexTemp = new IHDActIndexTempList();
            IHDActIndexTemp clsActIndexTempAPI;

            foreach (ActIndexTemp clsActIndexTempObj in lstActIndexTemp)
            {
                clsActIndexTempAPI = new IHDActIndexTemp();
                clsActIndexTempAPI.dtAcLastModifyTime = clsActIndexTempObj.ActLastModifyTime;    //最后修改时间
                clsActIndexTempAPI.dtActEndTime = clsActIndexTempObj.ActEndTime;                 //活动结束时间
                clsActIndexTempAPI.dtActRecordTime = clsActIndexTempObj.ActRecordTime;           //活动记录时间
                clsActIndexTempAPI.dtActTime = clsActIndexTempObj.ActTime;                       //操作时间
                clsActIndexTempAPI.dtVisitDate = clsActIndexTempObj.VisitDate;                   //就诊日期
                // The serial number is cast to Int64, which drops any fraction (12.7 becomes 12)
                // and throws OverflowException outside the Int64 range.
                clsActIndexTempAPI.lSerialNo = (Int64)clsActIndexTempObj.SerialNo;
                clsActIndexTempAPI.nVisitID = (Int32?)clsActIndexTempObj.VisitId;                //就诊编次
                clsActIndexTempAPI.strActClassCode = clsActIndexTempObj.ActClassCode;            //医嘱执行类代码
                clsActIndexTempAPI.strActClientId = clsActIndexTempObj.ActClientId;              //客户端ID
                clsActIndexTempAPI.strActCode = clsActIndexTempObj.ActCode;                      //活动第三方代码
                clsActIndexTempAPI.strActDepict = clsActIndexTempObj.ActDepict;                  //活动内容摘要
                clsActIndexTempAPI.strActKeyWord = clsActIndexTempObj.ActKeyword;                //活动关键字
                clsActIndexTempAPI.strActLocation = clsActIndexTempObj.ActLocation;              //活动执行地点
                clsActIndexTempAPI.strActStatusCode = clsActIndexTempObj.ActStatusCode;          //活动状态代码
                clsActIndexTempAPI.strActStatusDepict = clsActIndexTempObj.ActStatusDepict;      //活动状态描述
                clsActIndexTempAPI.strActSubClassCode = clsActIndexTempObj.ActSubclassCode;      //医嘱执行子类
                clsActIndexTempAPI.strActTitle = clsActIndexTempObj.ActTitle;                    //活动标题
                clsActIndexTempAPI.strIndex1 = clsActIndexTempObj.Index1;                        //请求索引1
                clsActIndexTempAPI.strIndex2 = clsActIndexTempObj.Index2;                        //请求索引2
                clsActIndexTempAPI.strIndex3 = clsActIndexTempObj.Index3;                        //请求索引3
                clsActIndexTempAPI.strObject = clsActIndexTempObj.Object;                        //信息受体姓名
                clsActIndexTempAPI.strObjectId = clsActIndexTempObj.ObjectId;                    //信息受体ID
                clsActIndexTempAPI.strQryIndex1 = clsActIndexTempObj.QryIndex1;                  //查询索引1
                clsActIndexTempAPI.strQryIndex2 = clsActIndexTempObj.QryIndex2;                  //查询索引2
                clsActIndexTempAPI.strQryIndex3 = clsActIndexTempObj.QryIndex3;                  //查询索引3
                clsActIndexTempAPI.strSubject = clsActIndexTempObj.Subject;                      //主体姓名
                clsActIndexTempAPI.strSubjectId = clsActIndexTempObj.SubjectId;                  //主题id
                clsListActIndexTemp.Add(clsActIndexTempAPI);
            }

            // Returns the number of rows copied, which is 0 when the query matches nothing.
            nRetCode = clsListActIndexTemp.Count;
            return nRetCode;
        }

        /// <summary>
        /// 执行SQL语句的方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSql">SQL字符串</param>
        /// <param name="result">SQL执行的结果</param>
        /// <returns></returns>
        public Int32 ExecSql<T>(string strSql, ref T result)
        {
            // UniqueResult gives null when the SQL yields no row and throws when it yields more
            // than one, so strSql must select at most one row. The return code is 1 on every
            // normal exit.
            Int32 nRetCode = 1;

            object oResult = session.CreateSQLQuery(strSql).UniqueResult();
            result = DataTransactionMethod.TakeUniqueResultTransfer<T>(oResult);

            return nRetCode;
        }

        /// <summary>
        /// 获取下一个新ID
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="lID"></param>
        /// <returns></returns>
        public Int32 FetchNewID(string strSql, ref Int64 lID)
        {
            Int32 nRetCode = 1;
            object oResult = session.CreateSQLQuery(strSql).UniqueResult();

            // The scalar is converted to Double first and then cast to Int64, so any fraction is
            // dropped; for example, 1001.0 becomes 1001.
            lID = (Int64)(DataTransactionMethod.TakeUniqueResultTransfer<Double>(oResult));

            return nRetCode;
        }

        /// <summary>
        /// 把多条活动索引关系表插入数据库
        /// </summary>
        /// <param name="clsListActIndexTemp"></param>
        /// <returns></returns>
        public Int32 ExecProc(IHDActIndexTempList clsListActIndexTemp)
        {
            Int32 nRetCode = 1;
            String c_Separator = "&";

            //创建对象
            StringBuilder[] aDataList = new StringBuilder[27];
            Int32 nCount;
            // There is one builder per target column, and index i lines up with the i-th key added
            // to InsertvaluePairs below. Adding a column therefore means changing the array size,
            // this loop bound, an Append line and a key together.
            for (nCount = 0; nCount < 27; nCount++)
            {
                aDataList[nCount] = new StringBuilder();
            }

            // Each record appends one value and one '&' to every column, so column i gets one slot
            // per record in list order. Class codes A, null and C give "A&&C&" because appending
            // null adds nothing. Dates and numbers become text through ToString under the current
            // culture. An empty list leaves every column as an empty string.
            foreach (IHDActIndexTemp tempActIndexTemp in clsListActIndexTemp)
            {
                aDataList[0].Append(tempActIndexTemp.strActClassCode).Append(c_Separator);
                aDataList[1].Append(tempActIndexTemp.strActSubClassCode).Append(c_Separator);
                aDataList[2].Append(tempActIndexTemp.strActCode).Append(c_Separator);
                aDataList[3].Append(tempActIndexTemp.strActDepict).Append(c_Separator);
                aDataList[4].Append(tempActIndexTemp.dtActTime).Append(c_Separator);
                aDataList[5].Append(tempActIndexTemp.dtActRecordTime).Append(c_Separator);
                aDataList[6].Append(tempActIndexTemp.dtAcLastModifyTime).Append(c_Separator);
                aDataList[7].Append(tempActIndexTemp.strSubjectId).Append(c_Separator);
                aDataList[8].Append(tempActIndexTemp.strSubject).Append(c_Separator);
                aDataList[9].Append(tempActIndexTemp.strObjectId).Append(c_Separator);
                aDataList[10].Append(tempActIndexTemp.strObject).Append(c_Separator);
                aDataList[11].Append(tempActIndexTemp.strActLocation).Append(c_Separator);
                aDataList[12].Append(tempActIndexTemp.strIndex1).Append(c_Separator);
                aDataList[13].Append(tempActIndexTemp.strIndex2).Append(c_Separator);
                aDataList[14].Append(tempActIndexTemp.strIndex3).Append(c_Separator);
                aDataList[15].Append(tempActIndexTemp.dtVisitDate).Append(c_Separator);
                aDataList[16].Append(tempActIndexTemp.nVisitID).Append(c_Separator);
                aDataList[17].Append(tempActIndexTemp.strActStatusCode).Append(c_Separator);
                aDataList[18].Append(tempActIndexTemp.strActStatusDepict).Append(c_Separator);
                aDataList[19].Append(tempActIndexTemp.strActTitle).Append(c_Separator);
                aDataList[20].Append(tempActIndexTemp.strActKeyWord).Append(c_Separator);
                aDataList[21].Append(tempActIndexTemp.dtActEndTime).Append(c_Separator);
                aDataList[22].Append(tempActIndexTemp.eActOperatorId).Append(c_Separator);
                aDataList[23].Append(tempActIndexTemp.strActClientId).Append(c_Separator);
                aDataList[24].Append(tempActIndexTemp.strQryIndex1).Append(c_Separator);
                aDataList[25].Append(tempActIndexTemp.strQryIndex2).Append(c_Separator);
                aDataList[26].Append(tempActIndexTemp.strQryIndex3).Append(c_Separator);
              
            }

            // The keys become the stored procedure's parameter names in TakeExecProc, and each
            // value is the whole '&'-terminated string for one column.
            Dictionary<string, object> InsertvaluePairs = new Dictionary<string,object>();
            
            InsertvaluePairs.Add("ACT_CLASS_CODE",aDataList[0].ToString());
            InsertvaluePairs.Add("ACT_SUBCLASS_CODE",aDataList[1].ToString());
            InsertvaluePairs.Add("ACT_CODE",aDataList[2].ToString());
            InsertvaluePairs.Add("ACT_DEPICT", aDataList[3].ToString());
            InsertvaluePairs.Add("ACT_TIME", aDataList[4].ToString());
            InsertvaluePairs.Add("ACT_RECORD_TIME", aDataList[5].ToString());
            InsertvaluePairs.Add("ACT_LAST_MODIFY_TIME", aDataList[6].ToString());
            InsertvaluePairs.Add("SUBJECT_ID", aDataList[7].ToString());
            InsertvaluePairs.Add("SUBJECT",aDataList[8].ToString());
            InsertvaluePairs.Add("OBJECT_ID",aDataList[9].ToString());
            InsertvaluePairs.Add("OBJECT", aDataList[10].ToString());
            InsertvaluePairs.Add("ACT_LOCATION",aDataList[11].ToString());
            InsertvaluePairs.Add("INDEX1", aDataList[12].ToString());
            InsertvaluePairs.Add("INDEX2", aDataList[13].ToString());
            InsertvaluePairs.Add("INDEX3", aDataList[14].ToString());
            InsertvaluePairs.Add("VISIT_DATE", aDataList[15].ToString());
            InsertvaluePairs.Add("VISIT_ID",aDataList[16].ToString());
            InsertvaluePairs.Add("ACT_STATUS_CODE", aDataList[17].ToString());
            InsertvaluePairs.Add("ACT_STATUS_DEPICT", aDataList[18].ToString());
            InsertvaluePairs.Add("ACT_TITLE", aDataList[19].ToString());
            InsertvaluePairs.Add("ACT_KEYWORD", aDataList[20].ToString());
            InsertvaluePairs.Add("ACT_END_TIME",aDataList[21].ToString());
            InsertvaluePairs.Add("OPERATOR_ID",aDataList[22].ToString());
            InsertvaluePairs.Add("ACT_CLIENT_ID", aDataList[23].ToString());
            InsertvaluePairs.Add("QRY_INDEX1", aDataList[24].ToString());
            InsertvaluePairs.Add("QRY_INDEX2", aDataList[25].ToString());
            InsertvaluePairs.Add("QRY_INDEX3", aDataList[26].ToString());


            // This dictionary is left empty, so TakeExecProc adds no output parameters and it
            // comes back unchanged.
            Dictionary<string, object> outParamNameList = new Dictionary<string, object>();

            // The result is whatever ExecuteNonQuery reports for the call, not the 1 set at the
            // start and not the number of records in the list.
            nRetCode = TakeExecProc("order_oper_pkg_new.insert_act_index_temp",
                InsertvaluePairs,
                ref outParamNameList);

            return nRetCode;
        }

        /// <summary>
        /// Runs a stored procedure by name with one input parameter per inParamList entry and one
        /// output parameter per outParamList entry, then writes each output value back into
        /// outParamList under the same key. The command is created on the session's own connection,
        /// and parameter types are left for the provider to infer from the values. The return value
        /// is ExecuteNonQuery's result.
        /// </summary>
        public Int32 TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList)
        {
            Dictionary<string, IDbDataParameter> dicOutPara = new Dictionary<string, IDbDataParameter>();
            int iRetVal = 0;
            IDbCommand cmd = session.Connection.CreateCommand();
            // A command made directly on the connection is not tied to the session's transaction,
            // and enlisting it makes the procedure run inside the active one. The cast requires
            // the provider's command to derive from DbCommand and throws InvalidCastException
            // otherwise.
            if (session.Transaction != null && session.Transaction.IsActive)
                session.Transaction.Enlist((DbCommand)cmd);
            cmd.CommandText = strProcName;
            cmd.CommandType = CommandType.StoredProcedure;
            //输入参数
            IDbDataParameter parm;
            foreach (KeyValuePair<string, object> parms in inParamList)
            {
                parm = cmd.CreateParameter();
                parm.ParameterName = parms.Key;
                parm.Value = parms.Value;
                cmd.Parameters.Add(parm);
            }
            //输出参数
            IDbDataParameter parmOut;
            // The values passed in under the output keys become those parameters' initial values.
            foreach (KeyValuePair<string, object> parms in outParamList)
            {
                parmOut = cmd.CreateParameter();
                parmOut.ParameterName = parms.Key;
                parmOut.Value = parms.Value;
                parmOut.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(parmOut);
                dicOutPara.Add(parms.Key, parmOut);
            }
            iRetVal = cmd.ExecuteNonQuery();//执行存储过程
            // Outputs are read through dicOutPara rather than by looping over outParamList,
            // because assigning to a dictionary while enumerating it throws
            // InvalidOperationException.
            foreach (KeyValuePair<string, IDbDataParameter> parms in dicOutPara)
                outParamList[parms.Key] = parms.Value.Value;
            return iRetVal;
        }
    }
}
