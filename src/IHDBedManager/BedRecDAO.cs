/*
 * NHibernate data access for bed records and related lookups. Basic CRUD on BedRec goes through
 * the injected session. Other methods run caller-built HQL or native SQL and copy positional
 * result columns into EMRS data-model objects, so each mapping depends on the column order of the
 * caller's select list. Scalar counts and numbers are unwrapped through DataTransactionMethod and
 * narrowed to int. Only Update and DeleteBed flush; Save and Del leave the write to a later flush
 * or commit.
 */
namespace DataDeal.IHDBedManager
{
    using ModelMapping;
    using NHibernate;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class BedRecDAO : BaseDAO,IBedRecDAO<BedRec>
    {
        public BedRecDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// NHibernate's Get returns null when no bed record has this key, instead of throwing.
        /// </summary>
        public BedRec Load(BedRecId id)
        {
            BedRec entity = this.session.Get<BedRec>(id);
            return entity;
        }

        public BedRec Save(BedRec entity)
        {            
            // Save only schedules the insert and nothing is flushed here, so the row reaches the
            // database at the session's next flush or commit.
            this.session.Save(entity);
            return entity;
        }

        public BedRec Update(BedRec entity)
        {
            this.session.Update(entity);
            // Flushing at once makes the UPDATE run now, so database errors surface from this call
            // rather than later.
            this.session.Flush();
            return entity;
        }
        public void Del(BedRec entity)
        {
            // Unlike Update, no flush follows, so the delete waits for the next flush.
            this.session.Delete(entity);
        }

        /// <summary>
        /// Counts ORDERS rows filtered by any of five recognised keys. Other keys in the dictionary
        /// are ignored, and an empty dictionary counts every row.
        /// </summary>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            StringBuilder sbWhereClause = new StringBuilder();
            if (hqlCriteria.ContainsKey("patientid"))
            {
                sbWhereClause.Append(" m.Id.PatientId=:patientid");
            }
            if (hqlCriteria.ContainsKey("visitid"))
            {
                // A condition is prefixed with 'and' only when an earlier one was appended, so any
                // subset of keys yields valid text; for example visitid alone gives '
                // m.Id.VisitId=:visitid '.
                sbWhereClause.Append(sbWhereClause.Length > 0 ? " and m.Id.VisitId=:visitid " : " m.Id.VisitId=:visitid ");
            }
            if (hqlCriteria.ContainsKey("orderno"))
            {
                sbWhereClause.Append(sbWhereClause.Length > 0 ? " and m.Id.OrderNo=:orderno " : " m.Id.OrderNo=:orderno ");
            }
            if (hqlCriteria.ContainsKey("ordersubno"))
            {
                sbWhereClause.Append(sbWhereClause.Length > 0 ? " and m.Id.OrderSubNo=:ordersubno " : "  m.Id.OrderSubNo=:ordersubno ");
            }
            if (hqlCriteria.ContainsKey("ordersstatus"))
            {
                sbWhereClause.Append(sbWhereClause.Length > 0 ? " and m.Id.OrderStatus=:ordersstatus " : "  m.Id.OrderStatus=:ordersstatus ");
            }
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select count(*) from ORDERS m " + (sbWhereClause.Length > 0 ? " where " + sbWhereClause.ToString() : ""));
            IQuery query = this.session.CreateQuery(sbSql.ToString());
            // Parameters are bound in a second pass using the same key tests. NHibernate requires
            // every named parameter in the query to be set, so the two passes must stay in step.
            if (hqlCriteria.ContainsKey("patientid"))
            {
                query.SetString("patientid", hqlCriteria["patientid"].ToString());
            }
            if (hqlCriteria.ContainsKey("visitid"))
            {
                // Numeric keys go through Convert.ToInt32, which throws for values it cannot
                // convert, such as a non-numeric string.
                query.SetInt32("visitid", Convert.ToInt32(hqlCriteria["visitid"]));
            }
            if (hqlCriteria.ContainsKey("orderno"))
            {
                query.SetInt32("orderno", Convert.ToInt32(hqlCriteria["orderno"]));
            }
            if (hqlCriteria.ContainsKey("ordersubno"))
            {
                query.SetInt32("ordersubno", Convert.ToInt32(hqlCriteria["ordersubno"]));
            }
            if (hqlCriteria.ContainsKey("ordersstatus"))
            {
                query.SetString("ordersstatus", hqlCriteria["ordersstatus"].ToString());
            }
            // The unboxing cast only succeeds if the scalar comes back boxed as Int64.
            return (long)query.UniqueResult();

        }


        /// <summary>
        /// Runs native SQL and maps each row by position, so the caller's select list must supply
        /// at least 22 columns in the order read below.
        /// </summary>
        public int GetBedPatInfoList(string strSQL, ref EMRS.DataModel.IHDBedPatInfoList clsListBedPatInfo)
        {
            int ret = 0;
            System.Collections.IList lstBedPatInfo = this.session.CreateSQLQuery(strSQL).List();
            // The target list is cleared before the null check, so the caller gets an empty list
            // and 0 when nothing comes back.
            clsListBedPatInfo.Clear();
            if (lstBedPatInfo == null)
                return ret;
            foreach (System.Collections.IList clsOneBedPatInfo in lstBedPatInfo)
            {
                EMRS.DataModel.IHDBedPatInfo clsTempBedPatInfo = new EMRS.DataModel.IHDBedPatInfo();
                clsTempBedPatInfo.nBedNo = DataTransactionMethod.GetIntValue(clsOneBedPatInfo[0]);
                clsTempBedPatInfo.strWardCode = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[1]);
                clsTempBedPatInfo.chBedSexType = DataTransactionMethod.GetCharValue(clsOneBedPatInfo[2]);
                clsTempBedPatInfo.strDeptCode = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[3]);
                clsTempBedPatInfo.strBedLable = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[4]);
                clsTempBedPatInfo.chBedStatus = DataTransactionMethod.GetCharValue(clsOneBedPatInfo[5]);
                clsTempBedPatInfo.strPatientID = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[6]);
                clsTempBedPatInfo.nVisitID = DataTransactionMethod.GetIntValue(clsOneBedPatInfo[7]);
                clsTempBedPatInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(clsOneBedPatInfo[8]);
                // Column 14 is read out of sequence: the admission-to-ward time sits after the
                // diagnosis column in the select list, while column 9 holds the operating date.
                clsTempBedPatInfo.dtAdmWardDateTime = DataTransactionMethod.GetDateTimeValue(clsOneBedPatInfo[14]);
                clsTempBedPatInfo.dtOperatingDate = DataTransactionMethod.GetDateTimeValue(clsOneBedPatInfo[9]);
                clsTempBedPatInfo.strDoctorInCharge = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[10]);
                // Patient condition and nursing class arrive as single characters and are turned
                // into nullable enum values through GetEnumValue.
                clsTempBedPatInfo.ePatientCondition = (EMRS.DataModel.IHDEnumPatientStatus?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumPatientStatus>(DataTransactionMethod.GetCharValue(clsOneBedPatInfo[11]));
                clsTempBedPatInfo.eNursingClass = (EMRS.DataModel.IHDEnumNursingClass?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(clsOneBedPatInfo[12]));
                clsTempBedPatInfo.strDiagnosis = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[13]);
                clsTempBedPatInfo.strName = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[15]);
                clsTempBedPatInfo.strSex = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[16]);
                clsTempBedPatInfo.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(clsOneBedPatInfo[17]);
                clsTempBedPatInfo.strInpNo = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[18]);
                clsTempBedPatInfo.strAlergyDrugs = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[19]);
                clsTempBedPatInfo.strChargeType = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[20]);
                clsTempBedPatInfo.strInfection = DataTransactionMethod.GetStrValue(clsOneBedPatInfo[21]);
                clsListBedPatInfo.Add(clsTempBedPatInfo);
            }
            // Returns the number of rows mapped.
            ret = clsListBedPatInfo.Count;
            return ret;
        }

        public int GetBedCount(string strHQL, ref int nBedCnt)
        {
            // Always returns 0; the count reaches the caller through nBedCnt, unwrapped as Int64
            // and narrowed to int.
            int ret = 0;
            object count = this.session.CreateQuery(strHQL).UniqueResult();
            nBedCnt = (int)DataTransactionMethod.TakeUniqueResultTransfer<System.Int64>(count);
            return ret;
        }

        /// <summary>
        /// Native-SQL counterpart of GetBedCount, also unwrapping the scalar as Int64 before
        /// narrowing.
        /// </summary>
        public int GetBedCountBySql(string strSQL, ref int nBedCnt)
        {
            int ret = 0;
            object count = this.session.CreateSQLQuery(strSQL).UniqueResult();
            nBedCnt = (int)DataTransactionMethod.TakeUniqueResultTransfer<System.Int64>(count);
            return ret;
        }

        public int DeleteBed(string strSQL)
        {
            int ret = 0;
            // This ISession.Delete overload takes an HQL query, deletes every entity it matches
            // and returns how many were removed; the flush then writes the deletes at once.
            ret = this.session.Delete(strSQL);
            this.session.Flush();
            return ret;
        }

        public int GetBedInfoByBedNo(string strSQL, ref EMRS.DataModel.IHDBedInfo clsBedInfo)
        {
            int ret = 0;
            // Expects an HQL projection whose rows are lists of columns; only the first row is
            // read, even if more match.
            System.Collections.IList lstBedInfo = this.session.CreateQuery(strSQL).List();
            if (lstBedInfo == null)
                return ret;
            if (lstBedInfo.Count >= 1)
            {
                System.Collections.IList clsOneBedInfo = (System.Collections.IList)lstBedInfo[0];
                clsBedInfo.nBedNo = DataTransactionMethod.GetIntValue(clsOneBedInfo[0]);
                clsBedInfo.strRoomNo = DataTransactionMethod.GetStrValue(clsOneBedInfo[1]);
                clsBedInfo.strWardCode = DataTransactionMethod.GetStrValue(clsOneBedInfo[2]);
                clsBedInfo.strDeptCode = DataTransactionMethod.GetStrValue(clsOneBedInfo[3]);
                clsBedInfo.chBedSexType = DataTransactionMethod.GetCharValue(clsOneBedInfo[4]);
                clsBedInfo.strBedClass = DataTransactionMethod.GetStrValue(clsOneBedInfo[5]);
                // Column order differs from SearchBedInfoList: here index 6 is approved type and 7
                // is bed status, the reverse of the SQL version.
                clsBedInfo.chBedApprovedType = DataTransactionMethod.GetCharValue(clsOneBedInfo[6]);
                clsBedInfo.chBedStatus = DataTransactionMethod.GetCharValue(clsOneBedInfo[7]);
                clsBedInfo.strBedLabel = DataTransactionMethod.GetStrValue(clsOneBedInfo[8]);
                // 1 means a row was copied into the caller's object, which must already exist; 0
                // leaves that object untouched.
                ret = 1;
            }

            return ret;
        }

        public int SearchBedInfoList(string strSQL, ref EMRS.DataModel.IHDBedInfoList clsListBedInfo)
        {
            int ret = 0;
            // Native SQL with at least 12 columns, where indexes 9 to 11 carry display names for
            // approved type, bed class and sex type alongside their codes.
            System.Collections.IList lstBedInfo = this.session.CreateSQLQuery(strSQL).List();
            clsListBedInfo.Clear();
            if (lstBedInfo == null)
                return ret;
            foreach (System.Collections.IList clsOneBedInfo in lstBedInfo)
            {
                EMRS.DataModel.IHDBedInfo clsTempBedInfo = new EMRS.DataModel.IHDBedInfo();
                clsTempBedInfo.nBedNo = DataTransactionMethod.GetIntValue(clsOneBedInfo[0]);
                clsTempBedInfo.strRoomNo = DataTransactionMethod.GetStrValue(clsOneBedInfo[1]);
                clsTempBedInfo.strWardCode = DataTransactionMethod.GetStrValue(clsOneBedInfo[2]);
                clsTempBedInfo.strDeptCode = DataTransactionMethod.GetStrValue(clsOneBedInfo[3]);
                clsTempBedInfo.chBedSexType = DataTransactionMethod.GetCharValue(clsOneBedInfo[4]);
                clsTempBedInfo.strBedClass = DataTransactionMethod.GetStrValue(clsOneBedInfo[5]);
                clsTempBedInfo.chBedStatus = DataTransactionMethod.GetCharValue(clsOneBedInfo[6]);
                clsTempBedInfo.chBedApprovedType = DataTransactionMethod.GetCharValue(clsOneBedInfo[7]);
                clsTempBedInfo.strBedLabel = DataTransactionMethod.GetStrValue(clsOneBedInfo[8]);
                clsTempBedInfo.strBedApprovedTypeName = DataTransactionMethod.GetStrValue(clsOneBedInfo[9]);
                clsTempBedInfo.strBedClassName = DataTransactionMethod.GetStrValue(clsOneBedInfo[10]);
                clsTempBedInfo.strBedSexTypeName = DataTransactionMethod.GetStrValue(clsOneBedInfo[11]);
                clsListBedInfo.Add(clsTempBedInfo);
            }
            ret = clsListBedInfo.Count;

            return ret;
        }

        public int GetBedNoByWardCodeAndBedLabel(string strSQL, ref int nBedNo)
        {
            // Always returns 1. The bed number is unwrapped with the Decimal type argument, unlike
            // the Int64 used for counts, and then narrowed to int.
            int ret = 1;
            object objBedNo = this.session.CreateQuery(strSQL).UniqueResult();
            nBedNo = (int)DataTransactionMethod.TakeUniqueResultTransfer<System.Decimal>(objBedNo);
            return ret;
        }


        /// <summary>
        /// This overload expects HQL that selects whole BedRec entities, because Cast&lt;BedRec&gt;
        /// throws on any other row type. It returns the first match or null.
        /// </summary>
        public BedRec GetBedInfoByBedNo(string strHql)
        {
            System.Collections.IList lstBedInfo = this.session.CreateQuery(strHql).List();
            if (lstBedInfo == null)
                return null;
            List<BedRec> ls = lstBedInfo.Cast<BedRec>().ToList();
            if (ls != null && ls.Count > 0)
            {
                return ls[0];
            }
            return null;
        }
    }
}
