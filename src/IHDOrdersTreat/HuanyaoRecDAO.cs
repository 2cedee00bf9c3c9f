/*
 * Stores and reads HuanyaoRec records through the session kept by BaseDAO. Single-entity writes
 * flush at once, while deletion and counting take caller-built native SQL. GetHuanyaoRec runs
 * caller-built HQL and copies every returned HuanyaoRec field by field into new IHDHuanyaoRec
 * objects, so callers never hold the session's entities.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 换药记录DAO
    /// </summary>
    public class HuanyaoRecDAO : BaseDAO, IHuanyaoRecDAO<HuanyaoRec>
    {
        public HuanyaoRecDAO(ISession session) : base(session) { }

        /// <summary>
        /// 保存
        /// </summary>
        public HuanyaoRec Save(HuanyaoRec entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public HuanyaoRec Update(HuanyaoRec entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Del(HuanyaoRec entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 删除护嘱记录
        /// </summary>
        /// <param name="strSQL">delete SQL语句</param>
        /// <returns>删除的条数</returns>
        public int DeleteHuanyaoRec(string strSQL)
        {
            // Returns the row count the database reports as deleted; no flush is needed because
            // the native statement executes immediately.
            return session.CreateSQLQuery(strSQL).ExecuteUpdate();
        }

        /// <summary>
        /// 获取换药记录数量
        /// </summary>
        /// <param name="strSQL">select count(*) SQL语句</param>
        /// <param name="nCount">换药记录数量</param>
        /// <returns>换药记录数量</returns>
        public int GetHuanyaoRecCount(string strSQL, ref int nCount)
        {
            // Convert.ToInt32 maps a null result to 0.
            nCount = Convert.ToInt32(session.CreateSQLQuery(strSQL).UniqueResult());
            // Unlike the count methods of the other DAOs here, the return value is the count
            // itself, not a 0 result code.
            return nCount;
        }

        /// <summary>
        /// 查询换药记录
        /// </summary>
        /// <param name="strSQL">选出HuanyaoRec的HQL</param>
        /// <param name="list">换药记录列表</param>
        /// <returns>记录数</returns>
        public int GetHuanyaoRec(string strSQL, ref IHDHuanyaoRecList list)
        {
            // The HQL must select whole HuanyaoRec entities, or the typed List call fails.
            IList<HuanyaoRec> lstDB = session.CreateQuery(strSQL).List<HuanyaoRec>();
            // The output list is cleared first, so the returned Count equals the number of rows
            // this query returned.
            list.Clear();
            foreach (HuanyaoRec rec in lstDB)
            {
                // The key parts (patient, visit, date) come from the composite rec.Id, and the
                // other fields come from the entity itself, with numeric values passed through
                // GetIntValue.
                IHDHuanyaoRec clsHuanyaoRec = new IHDHuanyaoRec();
                clsHuanyaoRec.strPatientId = rec.Id.PatientId;
                clsHuanyaoRec.nVisitId = DataTransactionMethod.GetIntValue(rec.Id.VisitId);
                clsHuanyaoRec.dtHuanyaoDate = rec.Id.HuanyaoDate;
                clsHuanyaoRec.strName = rec.Name;
                clsHuanyaoRec.strSex = rec.Sex;
                clsHuanyaoRec.nAge = DataTransactionMethod.GetIntValue(rec.Age);
                clsHuanyaoRec.nBedNo = DataTransactionMethod.GetIntValue(rec.BedNo);
                clsHuanyaoRec.strWardCode = rec.WardCode;
                clsHuanyaoRec.strDeptStayed = rec.DeptStayed;
                clsHuanyaoRec.strHuanyaoDept = rec.HuanyaoDept;
                clsHuanyaoRec.strDiagnosis = rec.Diagnosis;
                clsHuanyaoRec.strDoctorInCharge = rec.DoctorInCharge;
                clsHuanyaoRec.strBillFlag = rec.BillFlag;
                clsHuanyaoRec.strDFL = rec.Dfl;
                clsHuanyaoRec.nDFLAmount = DataTransactionMethod.GetIntValue(rec.DflAmount);
                clsHuanyaoRec.strDHY = rec.Dhy;
                clsHuanyaoRec.strTDFL = rec.Tdfl;
                clsHuanyaoRec.nTDFLAmount = DataTransactionMethod.GetIntValue(rec.TdflAmount);
                clsHuanyaoRec.strTDHY = rec.Tdhy;
                clsHuanyaoRec.strXFL = rec.Xfl;
                clsHuanyaoRec.nXFLAmount = DataTransactionMethod.GetIntValue(rec.XflAmount);
                clsHuanyaoRec.strXHY = rec.Xhy;
                clsHuanyaoRec.strZFL = rec.Zfl;
                clsHuanyaoRec.nZFLAmount = DataTransactionMethod.GetIntValue(rec.ZflAmount);
                clsHuanyaoRec.strZHY = rec.Zhy;
                // The ZDYFL group carries code, spec and units fields that the other groups do not
                // have.
                clsHuanyaoRec.strZDYFL = rec.Zdyfl;
                clsHuanyaoRec.nZDYFLAmount = DataTransactionMethod.GetIntValue(rec.ZdyflAmount);
                clsHuanyaoRec.strZDYFLCode = rec.ZdyflCode;
                clsHuanyaoRec.strZDYFLSpec = rec.ZdyflSpec;
                clsHuanyaoRec.strZDYFLUnits = rec.ZdyflUnits;
                list.Add(clsHuanyaoRec);
            }
            return list.Count;
        }
    }
}
