/*
 * Business rules for patient transfer records. Each data method checks its input through the
 * injected validator, then builds either a mapped Transfer entity or an HQL string and hands it to
 * the DAO. On success each method returns 1. A validation failure throws a plain Exception
 * carrying the validator's message, and a DAO failure is logged and wrapped in CIHDDBException.
 * The DAO comes through the constructor, but SetValidate must be called before any data method,
 * because each one uses the validator first. String values are quote-escaped before being spliced
 * into HQL, while visit IDs are concatenated as numbers and dates go through TO_DATE.
 */
using ModelMapping;
namespace DataDeal.IHDADT
{
    using EMRS.DataModel;
    using ModelMapping;
    using NHibernate;
    using NHibernate.Criterion;
    using System;

    public class TransferRules:CIHDDBBase
    {
        /// <summary>
        /// Set at construction; it receives either a mapped Transfer entity or finished HQL text
        /// from every data method here.
        /// </summary>
        private TransferDAO clsTransferDAO;
        /// <summary>
        /// Stays null until SetValidate is called, so that call must come before any insert,
        /// update, delete or lookup.
        /// </summary>
        private TransferValidate clsTransferValidate;

        public TransferRules(TransferDAO clsDAO)
        {
            this.clsTransferDAO = clsDAO;
        }

        public void SetValidate(TransferValidate clsValidate)
        {
            this.clsTransferValidate = clsValidate;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted HQL literal; for example
        /// O'Brien becomes O''Brien, and null passes through unchanged. Only string values go
        /// through here.
        /// </summary>
        private static string EscapeHqlValue(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        public int InsertPatTransferInfo(IHDPatTransferInfo clsPatTransferInfo)
        {
            string strErrtext = string.Empty;
            // The single-record overload of the validator decides whether the fields below are
            // usable, and its message becomes the exception text at the end of the method.
            if (this.clsTransferValidate.CompleteOfValidate(clsPatTransferInfo, ref strErrtext))
            {
                Transfer transfer = new Transfer {
                    Id = new TransferId()
                };
                // The composite key is admission time, patient ID and visit ID; .Value relies on
                // the validator having rejected a missing admission time or visit ID.
                transfer.Id.AdmissionDateTime = clsPatTransferInfo.dtAdmissionDateTime.Value;
                transfer.Id.PatientId = clsPatTransferInfo.strPatientID;
                transfer.Id.VisitId = clsPatTransferInfo.nVisitID.Value;
                transfer.DeptStayed = clsPatTransferInfo.strDeptStayed;
                transfer.DeptTransferedTo = clsPatTransferInfo.strDeptTransferedTo;
                // Discharge time is copied as a nullable value, so a record can be inserted
                // without one.
                transfer.DischargeDateTime = clsPatTransferInfo.dtDischargeDateTime;
                transfer.DoctorDept = clsPatTransferInfo.strDoctorDept;
                transfer.DoctorInCharge = clsPatTransferInfo.strDoctorInCharge;

                try
                {
                    // DAO failures are logged and rethrown as CIHDDBException, so callers can tell
                    // storage errors apart from the plain Exception thrown for invalid input.
                    this.clsTransferDAO.InsertPatTransferInfo(transfer);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                // 1 is the only success value; every failure surfaces as an exception.
                return 1;
            }
            throw new Exception(strErrtext);
        }

        public int UpdateTransfer(string strPatientId, int? nVisitId, string strDoctorInCharge, string strDeptInCharge)
        {
            string strErrtext = string.Empty;
            // All four arguments are validated together before any query text is built.
            if (this.clsTransferValidate.CompleteOfValidate(strPatientId, nVisitId, strDoctorInCharge, strDeptInCharge, ref strErrtext))
            {
                string strSql;
                // Placeholders {0}-{5} take the alias and property paths and {6}-{8} the escaped
                // values, in argument order, while the visit ID is concatenated as a number. With
                // patient P1, visit 2, doctor D and dept X, rows of P1/2 whose DeptTransferedTo is
                // null get DoctorInCharge D and DoctorDept X. Rows that already name a destination
                // dept are left untouched.
                strSql = "update {0} set {1} ='{6}',{2} ='{7}' where {3} ='{8}' and {4} =" + nVisitId + " and {5} is null";
                strSql = IHDFormatSQL.FormatSQL(strSql
                  , "Transfer m"
                  , "m.DoctorInCharge"
                  , "m.DoctorDept"
                  , "m.Id.PatientId"
                  , "m.Id.VisitId"
                  , "m.DeptTransferedTo"
                  , EscapeHqlValue(strDoctorInCharge)
                  , EscapeHqlValue(strDeptInCharge)
                  , EscapeHqlValue(strPatientId));
                try
                {
                    this.clsTransferDAO.UpdateTransfer(strSql);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                return 1;
            }
            throw new Exception(strErrtext);
        }

        public int UpdatePatTransferInfo(IHDPatTransferInfo clsOldPatTransferInfo, IHDPatTransferInfo clsNewPatTransferInfo)
        {
            string strErrtext = string.Empty;
            // Takes both an old and a new record: the old one locates the row and the new one
            // supplies the replacement values.
            if (this.clsTransferValidate.CompleteOfValidate(clsOldPatTransferInfo, clsNewPatTransferInfo, ref strErrtext))
            {
                string strSql;
                // WHERE matches the old admission time, old patient ID and old visit ID. SET
                // rewrites the key fields too (admission time, patient ID and visit ID), plus dept
                // stayed, dept transferred to, discharge time and doctor in charge. DoctorDept is
                // not in the SET list and keeps its stored value. Dates are wrapped in TO_DATE
                // with the mask 'yyyy-MM-dd hh24:mi:ss', so DATE_TIME_FORMAT must produce text in
                // that shape.
                strSql = "update {0} T set {1} =TO_DATE('{2}','yyyy-MM-dd hh24:mi:ss') ,{3} ='{14}',{4} ='{15}',{5} =TO_DATE('{6}','yyyy-MM-dd hh24:mi:ss'), {7} ='{16}',{8} ='{17}',{9} =" + clsNewPatTransferInfo.nVisitID + " where {10} =TO_DATE('{11}','yyyy-MM-dd hh24:mi:ss') and {12} ='{18}' and {13} =" + clsOldPatTransferInfo.nVisitID;
                strSql = IHDFormatSQL.FormatSQL(strSql
                    , "Transfer"
                    , "T.Id.AdmissionDateTime"
                    , clsNewPatTransferInfo.dtAdmissionDateTime?.ToString(DATE_TIME_FORMAT)
                    , "T.DeptStayed"
                    , "T.DeptTransferedTo"
                    , "T.DischargeDateTime"
                    , clsNewPatTransferInfo.dtDischargeDateTime?.ToString(DATE_TIME_FORMAT)
                    , "T.DoctorInCharge"
                    , "T.Id.PatientId"
                    , "T.Id.VisitId"
                    , "T.Id.AdmissionDateTime"
                    , clsOldPatTransferInfo.dtAdmissionDateTime?.ToString(DATE_TIME_FORMAT)
                    , "T.Id.PatientId"
                    , "T.Id.VisitId"
                    , EscapeHqlValue(clsNewPatTransferInfo.strDeptStayed)
                    , EscapeHqlValue(clsNewPatTransferInfo.strDeptTransferedTo)
                    , EscapeHqlValue(clsNewPatTransferInfo.strDoctorInCharge)
                    , EscapeHqlValue(clsNewPatTransferInfo.strPatientID)
                    , EscapeHqlValue(clsOldPatTransferInfo.strPatientID));

                try
                {
                    // The update HQL goes through the same DAO entry point that UpdateTransfer
                    // uses.
                    this.clsTransferDAO.UpdateTransfer(strSql);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                return 1;
            }
            throw new Exception(strErrtext);
        }

        public int DeletePatTransferInfo(IHDPatTransferInfo clsPatTransferInfo)
        {
            string strErrtext = string.Empty;
            if (this.clsTransferValidate.CompleteOfValidate(clsPatTransferInfo, ref strErrtext))
            {
                string strSql;
                // Builds a 'from' query on the full composite key rather than a delete statement.
                // The DAO's Del receives this query text, so the row to remove is chosen by
                // admission time, patient ID and visit ID together.
                strSql = "from {0} where {1} =TO_DATE('{2}','yyyy-MM-dd hh24:mi:ss') and {3} ='{5}' and {4} =" + clsPatTransferInfo.nVisitID;
                strSql = IHDFormatSQL.FormatSQL(strSql
                   , "Transfer t"
                   , "t.Id.AdmissionDateTime"
                   , clsPatTransferInfo.dtAdmissionDateTime?.ToString(DATE_TIME_FORMAT)
                   , "t.Id.PatientId"
                   , "t.Id.VisitId"
                   , EscapeHqlValue(clsPatTransferInfo.strPatientID));
                try
                {
                    this.clsTransferDAO.Del(strSql);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                return 1;
            }

            throw new Exception(strErrtext);
        }

        

        public int GetPatLastTransferOutInfo(ref IHDPatTransferInfo clsPatTransferInfo)
        {
            string strErrtext = string.Empty;
            // Uses the validator's CompleteOfValidate1 overload rather than the one used for
            // insert and delete.
            if (this.clsTransferValidate.CompleteOfValidate1(clsPatTransferInfo, ref strErrtext))
            {
                string strSql;
                // Matches rows of this patient and visit whose DischargeDateTime equals the latest
                // discharge time for that visit. The trailing not-null test limits the match to
                // rows that have a discharge time. If two rows share that maximum, both satisfy
                // the query.
                strSql = "from {0} where {1} ='{9}' and {2} =" + clsPatTransferInfo.nVisitID + " and {3} = (select max({4}) from {5} where {6} ='{9}' and {7} =" + clsPatTransferInfo.nVisitID + ") and {8} is not null";
                strSql = IHDFormatSQL.FormatSQL(strSql
                   , "Transfer t"
                   , "t.Id.PatientId"
                   , "t.Id.VisitId"
                   , "t.DischargeDateTime"
                   , "m.DischargeDateTime"
                   , "Transfer m"
                   , "m.Id.PatientId"
                   , "m.Id.VisitId"
                   , "t.DischargeDateTime"
                   , EscapeHqlValue(clsPatTransferInfo.strPatientID));
                if (clsPatTransferInfo == null)
                {
                    clsPatTransferInfo = new IHDPatTransferInfo();
                }
                try
                {
                    // The DAO's own return value is ignored and 1 is returned, so the result has
                    // to be read from the object filled through the ref parameter.
                    this.clsTransferDAO.GetPatLastTransferInfo(strSql,ref clsPatTransferInfo);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                return 1;
            }
            throw new Exception(strErrtext);
        }

        public int GetPatLastTransferInInfo(ref IHDPatTransferInfo clsPatTransferInfo)
        {
            string strErrtext = string.Empty;
            if (this.clsTransferValidate.CompleteOfValidate1(clsPatTransferInfo, ref strErrtext))
            {
                string strSql;
                // Same shape as the transfer-out query, but keyed on the latest admission time in
                // the composite key and with no null filter. It therefore picks the most recently
                // admitted transfer row of the visit.
                strSql = "from {0} where {1} ='{8}' and {2} =" + clsPatTransferInfo.nVisitID + " and {3} = (select max({4}) from {5} where {6} ='{8}' and {7} =" + clsPatTransferInfo.nVisitID +")";
                strSql = IHDFormatSQL.FormatSQL(strSql
                    , "Transfer t"
                    , "t.Id.PatientId"
                    , "t.Id.VisitId"
                    , "t.Id.AdmissionDateTime"
                    , "m.Id.AdmissionDateTime"
                    , "Transfer m"
                    , "m.Id.PatientId"
                    , "m.Id.VisitId"
                    , EscapeHqlValue(clsPatTransferInfo.strPatientID)
                    );
                if (clsPatTransferInfo==null)
                {
                    clsPatTransferInfo=new IHDPatTransferInfo() ;
                    
                }
                try
                {
                    this.clsTransferDAO.GetPatLastTransferInfo(strSql,ref clsPatTransferInfo);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                return 1;
            }
            throw new Exception(strErrtext);
        }

        public int DeletePatInTransferring(string strPatientID)
        {
            string strErrtext = string.Empty;
            // Only the patient ID is validated, and every transferring row for that patient
            // matches, whatever the visit.
            if (this.clsTransferValidate.CompleteOfValidate(strPatientID, ref strErrtext))
            {
                // The alias equals the entity name, which is why the property path reads
                // PatsInTransferring.PatientId.
                string strSql = "from {0} where {1}='{2}'";
                strSql = IHDFormatSQL.FormatSQL(strSql
                  , "PatsInTransferring PatsInTransferring"
                  , "PatsInTransferring.PatientId"
                  , EscapeHqlValue(strPatientID));
                try
                {
                    this.clsTransferDAO.Del(strSql);
                }
                catch (Exception exp)
                {
                    AddLog(exp);
                    throw new CIHDDBException(exp);
                }
                return 1;
            }
            throw new Exception(strErrtext);
        }
    }
}
