/*
 * Handles data access for in-hospital patient records over an NHibernate session. It loads,
 * inserts, updates and deletes entities, runs caller-supplied update and delete statements, reads
 * single scalar values, and maps query rows into ward count and patient lists. Some methods run
 * HQL through CreateQuery and others run native SQL through CreateSQLQuery, so the query text a
 * caller passes must be in the dialect the method expects. Entity methods flush right away, so
 * their changes reach the database before the call returns. The list-filling methods clear the
 * list passed by ref and return the number of rows added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 【基本病人在院信息数据访问类，继承于基本数据访问类】
    /// </summary> 
    public class PatsInHospitalDAO : BaseDAO, IPatsInHospital<PatsInHospital>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_ISession"></param>
        public PatsInHospitalDAO(NHibernate.ISession _ISession)
            : base(_ISession)
        { }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="id">记录编号</param>
        /// <returns>匿名返回值</returns>
        public PatsInHospital Load(string id)
        {
            // Get returns null when no record has this id.
            PatsInHospital model = session.Get<PatsInHospital>(id);
            return model;
        }

        /// <summary>
        /// 更新在院病人表信息
        /// </summary>
        /// <param name="strHql">更新语句</param>
        /// <returns>0 Fail others(>=0) sucess</returns>
        public int UpdateInPatBasicInfo(string strHql)
        {
           
             // ExecuteUpdate runs the HQL statement immediately and returns the number of affected
             // rows, which may be 0. Entities already loaded into this session are not refreshed
             // by this bulk statement.
             IQuery q = session.CreateQuery(strHql);
             return q.ExecuteUpdate();
        }


        /// <summary>
        /// 更新在院病人表信息
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns>int</returns>
        public int UpdateInPatBasicInfo(PatsInHospital model)
        {
            // Update attaches the entity to the session, and Flush writes the change now instead
            // of waiting for session close. The method returns 1 whenever no exception is thrown.
            session.Update(model);
            session.Flush();
            return 1;
        }




        /// <summary>
        /// 获取在院病人中病人的就诊ID列表
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="strPatientID">病人ID</param>
        /// <returns>0，失败1，成功</returns>
        public int GetInHospitalPatientID(string strHql, ref string strPatientID)
        {
            int iRet = 0;
            // The native SQL must yield a single value, which is converted to a string.
            object obj = session.CreateSQLQuery(strHql).UniqueResult();
            string  nVisitId = DataTransactionMethod.TakeUniqueResultTransfer<string>(obj);

            // On a null result the method returns 0 and leaves strPatientID unchanged, so the
            // caller keeps whatever value it passed in.
            if (nVisitId != null)
            {
                iRet = 1;
                strPatientID = Convert.ToString(nVisitId);
            }
            else
            {
                iRet = 0;
            }
            return iRet;
        }

        /// <summary>
        /// 统计病人的个数
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="nCount"></param>
        /// <returns>0，失败1，成功</returns>
        public int GetPatCount(string strHql, ref int nCount)
        {
            int iRet = 0;
            object obj = session.CreateQuery(strHql).UniqueResult();
            // An HQL count comes back as a long, so it is read as long and then narrowed to int. A
            // count of 12 sets nCount to 12 and returns 1. A count of zero resets nCount to 0 and
            // returns 0.
            int nPatCount = (int)DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            if (nPatCount <= 0)
            {
                nCount = 0;
                iRet = 0;
                return iRet;
            }
            nCount =(int) nPatCount;
            iRet = 1;
            return iRet;
        }

        /// <summary>
        /// 统计病区病人数
        /// </summary>
        /// <param name="strSql">查询条件</param>
        /// <param name="clsListCountInfo">统计列表信息</param>
        /// <returns> 0 Fail otheres(>0) success</returns>
        public int GetConCount(string strSql, ref IHDCountInfoList clsListCountInfo)
        {
            int iRet = 0;
            clsListCountInfo.Clear();
            // Each row must have twelve columns: column 0 is a flag string and columns 1 to 11 are
            // integer counts, read in the order assigned below.
            IList list = session.CreateSQLQuery(strSql).List();
            if (list != null)
            {
                foreach (IList row in list)
                {
                    IHDCountInfo clsIHDCountInfo = new IHDCountInfo();
                    // A null or DBNull column is skipped, so that field keeps its default value
                    // instead of being converted.
                    if (row[0] != null && row[0] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.strFlag = DataTransactionMethod.GetStrValue(row[0]);
                    }
                    if (row[1] != null && row[1] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nInpAll = DataTransactionMethod.GetIntValue(row[1]);
                    }
                    if (row[2] != null && row[2] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nPatCon = DataTransactionMethod.GetIntValue(row[2]);
                    }
                    if (row[3] != null && row[3] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nADTRCon = DataTransactionMethod.GetIntValue(row[3]);
                    }
                    if (row[4] != null && row[4] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nSURGCon = DataTransactionMethod.GetIntValue(row[4]);
                    }
                    if (row[5] != null && row[5] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nHLTCon = DataTransactionMethod.GetIntValue(row[5]);
                    }
                    if (row[6] != null && row[6] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nHLDCon = DataTransactionMethod.GetIntValue(row[6]);
                    }
                    if (row[7] != null && row[7] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nHLZCon = DataTransactionMethod.GetIntValue(row[7]);
                    }
                    if (row[8] != null && row[8] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nHLXCon = DataTransactionMethod.GetIntValue(row[8]);
                    }
                    if (row[9] != null && row[9] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nConW = DataTransactionMethod.GetIntValue(row[9]);
                    }
                    if (row[10] != null && row[10] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nConZ = DataTransactionMethod.GetIntValue(row[10]);
                    }
                    if (row[11] != null && row[11] != System.DBNull.Value)
                    {
                        clsIHDCountInfo.nConP = DataTransactionMethod.GetIntValue(row[11]);
                    }
                    clsListCountInfo.Add(clsIHDCountInfo);
                }
                // Returns the number of count rows, so an empty result gives 0.
                iRet = clsListCountInfo.Count;
            }
            return iRet;
        }

        /// <summary>
        /// 获取住院病人列表
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="clsListINPatientInfo">病人基本信息表</param>
        /// <returns>住院病人列表</returns>
        public int GetPatientInfoList(string strSql, ref IHDINPatientInfoList clsListINPatientInfo)
        {
            int iRet =0;
            clsListINPatientInfo.Clear();
            // The SQL must return 28 columns in exactly the order read below, from the flag at
            // index 0 to the operation scale at index 27. A shifted column would go into the wrong
            // field without any error.
            IList list = session.CreateSQLQuery(strSql).List();
            if (list != null)
            {

                foreach (IList row in list)
                {
                    IHDINPatientInfo clsPatientInfo = new IHDINPatientInfo();
                    clsPatientInfo.strFlag = DataTransactionMethod.GetStrValue(row[0]);
                    clsPatientInfo.strBaseInfo = DataTransactionMethod.GetStrValue(row[1]);
                    clsPatientInfo.strPatientID = DataTransactionMethod.GetStrValue(row[2]);
                    clsPatientInfo.nVisitID = DataTransactionMethod.GetIntValue(row[3]);
                    clsPatientInfo.strWardCode = DataTransactionMethod.GetStrValue(row[4]);
                    clsPatientInfo.strDeptCode = DataTransactionMethod.GetStrValue(row[5]);
                    clsPatientInfo.nBedNo = DataTransactionMethod.GetIntValue(row[6]);
                    clsPatientInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(row[7]);
                    clsPatientInfo.dtAdmWardDateTime = DataTransactionMethod.GetDateTimeValue(row[8]);
                    clsPatientInfo.strDiagnosis = DataTransactionMethod.GetStrValue(row[9]);
                    // Columns 10 and 11 are read as characters and cast directly to the nullable
                    // enums, so the stored codes must match those enums' underlying values.
                    clsPatientInfo.ePatCondition = (IHDEnumPatientStatus?)DataTransactionMethod.GetCharValue(row[10]);
                    clsPatientInfo.eNursingClass = (IHDEnumNursingClass?)DataTransactionMethod.GetCharValue(row[11]);
                    clsPatientInfo.strDoctorInCharge = DataTransactionMethod.GetStrValue(row[12]);
                    clsPatientInfo.dtOperatingDate = DataTransactionMethod.GetDateTimeValue(row[13]);
                    clsPatientInfo.strOperationInfo = DataTransactionMethod.GetStrValue(row[14]);
                    clsPatientInfo.dtBillingDateTime = DataTransactionMethod.GetDateTimeValue(row[15]);
                    clsPatientInfo.dPrepayments = DataTransactionMethod.GetDoubleValue(row[16]);
                    clsPatientInfo.dTotalCosts = DataTransactionMethod.GetDoubleValue(row[17]);
                    clsPatientInfo.dTotalCharges = DataTransactionMethod.GetDoubleValue(row[18]);
                    clsPatientInfo.strName = DataTransactionMethod.GetStrValue(row[19]);
                    clsPatientInfo.strSex = DataTransactionMethod.GetStrValue(row[20]);
                    clsPatientInfo.nAge = DataTransactionMethod.GetIntValue(row[21]);
                    clsPatientInfo.dtBirthDate = DataTransactionMethod.GetDateTimeValue(row[22]);
                    clsPatientInfo.strChargeType = DataTransactionMethod.GetStrValue(row[23]);
                    clsPatientInfo.strMailingAddress = DataTransactionMethod.GetStrValue(row[24]);
                    clsPatientInfo.strPatientClass = DataTransactionMethod.GetStrValue(row[25]);
                    clsPatientInfo.strAlergyDrugs = DataTransactionMethod.GetStrValue(row[26]);
                    clsPatientInfo.strOperationScale = DataTransactionMethod.GetStrValue(row[27]);
                    clsListINPatientInfo.Add(clsPatientInfo);
                }
                iRet = clsListINPatientInfo.Count;
            }
            return iRet;

        }
        /// <summary>
        /// 更新床号
        /// </summary>
        /// <param name="strHql">更新语句</param>
        /// <returns>0 FAIL others(>0) sucess</returns>
        public int UpdateBedNoByPatientId(string strHql)
        {
            // Runs HQL as a bulk update and returns the affected row count; 0 means no row
            // matched.
            IQuery q = session.CreateQuery(strHql); ;
            return q.ExecuteUpdate();
        }
        /// <summary>
        /// 删除数据（慎用，只有通过【住院登记】操作时才使用）
        /// </summary>
        /// <param name="strHql">删除语句</param>
        public void DeletePatsInHospital(string strHql)
        {
            // ExecuteUpdate also runs HQL delete statements. The affected row count is discarded,
            // so the caller cannot tell whether any row was removed.
            IQuery q = session.CreateQuery(strHql);
            q.ExecuteUpdate();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity">实体</param>
        public void DeletePatsInHospital(PatsInHospital entity)
        {
            // Flush sends the delete immediately, so the row is gone before this method returns.
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 获取查询结果
        /// </summary>
        /// <param name="strHql">查询条件</param>
        /// <returns>基本病人在院信息</returns>
        public PatsInHospital GetPatsInHospital(string strHql)
        {
            // All matching rows are loaded, but only the first is returned. Which row comes first
            // depends on the query's ordering. Cast throws if the HQL selects anything other than
            // PatsInHospital entities.
            IList list = session.CreateQuery(strHql).List();
            List<PatsInHospital> lstPatsInHospital = list.Cast<PatsInHospital>().ToList();
            if (lstPatsInHospital != null && lstPatsInHospital.Count >0)
            {
                return lstPatsInHospital[0];
            }
            // null means no record matched.
            return null;
        }

        /// <summary>
        /// 插入基本病人在院信息
        /// </summary>
        /// <param name="entity">实体</param>
        public void InsertInPatBasicInfo(PatsInHospital entity)
        {
            // Save registers the new entity, and Flush inserts it now, so database errors surface
            // here and not later at session close.
            session.Save(entity);
            session.Flush();
        }
    }
}
