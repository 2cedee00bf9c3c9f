/*
 * Rules for the outpatient wait queue. GetWaitQueueNum builds a SQL count over queue rows dated
 * today or later, adding one AND clause for each filter set on the query object.
 * UpdateWaitQueueStatusAndDoctor checks the required fields and then passes the record to the
 * DAO's Update. Argument checks run before the try blocks, so CIHDDBInvalidParamExp reaches
 * callers unwrapped. DAO and SQL-building failures are logged and rethrown as CIHDDBException. The
 * validator must be set through SetValidate before either method is called.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;

namespace DataDeal.LANNEVELWaitQueueAdmin
{
    public class OutpWaitQueueRules : CIHDDBBase, IValidatenable<OutpWaitQueueValidate>
    {
        private OutpWaitQueueDAO clsDAO;
        private OutpWaitQueueValidate clsValidate;

        public OutpWaitQueueRules(OutpWaitQueueDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(OutpWaitQueueValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        public int GetWaitQueueNum(LANNEVELWaitQueueQry clsWaitQueueQry, ref int nRecNum)
        {
            if (clsValidate.NullValueOfValidate(clsWaitQueueQry))
                throw new CIHDDBInvalidParamExp("clsWaitQueueQry");

            // A query with neither a doctor nor any clinic label is rejected before any SQL is
            // built.
            if (clsValidate.NullValueOfValidate(clsWaitQueueQry.strDoctor) && clsWaitQueueQry.strListClinicLabel.Count == 0)
            {
                throw new CIHDDBInvalidParamExp("strDoctor和strListClinicLabel不能都为空");
            }
            int nReturn = 0;
            try
            {
                // trunc(sysdate) is the database's current date at midnight, so this base
                // condition limits the count to today onward, and a dtVisitDateFrom earlier than
                // today has no effect.
                string strSql = "select count(*) from {0} where {1} >= trunc (sysdate) ";

                strSql = LANNEVELFormatSQL.FormatSQL(strSql, "OutpWaitQueue T1", "T1.VisitDate");

                if (clsWaitQueueQry.strDoctor != null && clsWaitQueueQry.strDoctor != string.Empty)
                {
                    // Each fragment is appended with its own {0} and formatted at once, so only
                    // one placeholder is present whenever FormatSQL runs; the value is then
                    // appended through QuoteLiteral.
                    strSql += " and {0} = ";
                    strSql = LANNEVELFormatSQL.FormatSQL(strSql, "T1.Doctor");
                    strSql += QuoteLiteral(clsWaitQueueQry.strDoctor);
                }
                if (clsWaitQueueQry.strListClinicLabel != null && clsWaitQueueQry.strListClinicLabel.Count > 0)
                {
                    strSql += LANNEVELFormatSQL.FormatListSQL("T1.ClinicLabel", clsWaitQueueQry.strListClinicLabel);
                }
                if (clsWaitQueueQry.dtVisitDateTo != null)
                {
                    // The upper bound is exclusive and the lower bound inclusive; DATE_TIME_FORMAT
                    // must produce text matching the Oracle mask 'yyyy-MM-dd hh24:mi:ss' or
                    // TO_DATE fails at query time.
                    strSql += " and {0} < TO_DATE('" + clsWaitQueueQry.dtVisitDateTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                    strSql = LANNEVELFormatSQL.FormatSQL(strSql, "T1.VisitDate");
                }
                if (clsWaitQueueQry.dtVisitDateFrom != null)
                {
                    strSql += " and {0} >= TO_DATE('" + clsWaitQueueQry.dtVisitDateFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                    strSql = LANNEVELFormatSQL.FormatSQL(strSql, "T1.VisitDate");
                }

                if (clsWaitQueueQry.strRegisterDept != null && clsWaitQueueQry.strRegisterDept != string.Empty)
                {
                    strSql += " and {0} = ";
                    strSql = LANNEVELFormatSQL.FormatSQL(strSql, "T1.Id.RegisterDept");
                    strSql += QuoteLiteral(clsWaitQueueQry.strRegisterDept);
                }
                if (clsWaitQueueQry.eListWaitQueueState != null)
                {
                    string strSqlTmp = "";
                    foreach (LANNEVELEnumWaitQueueState eState in clsWaitQueueQry.eListWaitQueueState)
                    {
                        // Each state adds " or C= 'x'", where C is FormatSQL's output for T1.State
                        // and x is the enum value cast to a char.
                        strSqlTmp += LANNEVELFormatSQL.FormatSQL(" or {0}= '" + (char)eState + "'", "T1.State");
                    }
                    if (strSqlTmp != string.Empty)
                    {
                        // Removing the first three characters drops the leading " or", so two
                        // states give " C= 'x' or C= 'y'" inside parentheses; an empty list adds
                        // no clause at all.
                        strSqlTmp = strSqlTmp.Remove(0, 3);
                        strSql += " and (" + strSqlTmp + ")";
                    }

                }
                if (clsWaitQueueQry.nVisitNO != null)
                {
                    // The visit number is numeric and is added unquoted.
                    strSql += " and {0} = " + clsWaitQueueQry.nVisitNO;
                    strSql = LANNEVELFormatSQL.FormatSQL(strSql, "T1.VisitNo");
                }
                
                // The count itself comes back through nRecNum; the return value is whatever the
                // DAO's Count reports.
                nReturn = clsDAO.Count(strSql, ref nRecNum);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }

        /// <summary>
        /// Wraps a value as a SQL string literal, doubling embedded single quotes: a'b becomes
        /// 'a''b', and null becomes ''.
        /// </summary>
        private static string QuoteLiteral(string strValue)
        {
            return "'" + (strValue ?? string.Empty).Replace("'", "''") + "'";
        }

        public int UpdateWaitQueueStatusAndDoctor(LANNEVELWaitQueueInfo clsWaitQueueInfo)
        {
            // Fields are checked in order, and the first one that NullValueOfValidate reports as
            // missing throws with that field's name.
            if (clsValidate.NullValueOfValidate(clsWaitQueueInfo))
                throw new CIHDDBInvalidParamExp("clsWaitQueueInfo");
            if (clsValidate.NullValueOfValidate(clsWaitQueueInfo.dtRegisterDate))
                throw new CIHDDBInvalidParamExp("clsWaitQueueInfo.dtRegisterDate");
            if (clsValidate.NullValueOfValidate(clsWaitQueueInfo.strRegisterDept))
                throw new CIHDDBInvalidParamExp("clsWaitQueueInfo.strRegisterDept");
            if (clsValidate.NullValueOfValidate(clsWaitQueueInfo.strQueueName))
                throw new CIHDDBInvalidParamExp("clsWaitQueueInfo.strQueueName");


            int nReturn = 0;
            try
            {
                // Returns the DAO's Update result unchanged.
                nReturn = clsDAO.Update(clsWaitQueueInfo);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }
    }
}
