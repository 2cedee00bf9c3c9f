/*
 * Validates, builds and runs the query text for operation report records, then hands it to the
 * report DAO created over the caller's NHibernate session. Each public method follows the same
 * order: the validator returns an error string, a non-empty string is thrown as
 * CIHDDBInvalidParamExp, the HQL is assembled with IHDFormatSQL.FormatSQL over the alias
 * "OperationReport m", and the DAO runs it. The throw sits inside the try, so a rejected argument
 * is caught by the same handler as a database failure, logged through AddLog and rethrown wrapped
 * in CIHDDBException. Insert is the only method that passes an entity instead of query text.
 */
using System;
using System.Linq;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class OperationReportRules : CIHDDBBase
    {
        /// <summary>
        /// Report DAO bound to the session given to the constructor; every read and write in this
        /// class goes through it.
        /// </summary>
        private IOperationReportDAO idao;
        /// <summary>
        /// Argument checker that each public method consults first; a null or empty result lets the
        /// method continue.
        /// </summary>
        private OperationReportValidate vaildate;

        //constructor
        public OperationReportRules(ISession session)
        {
            vaildate = new OperationReportValidate();
            idao = new OperationReportDAO(session);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string EscapeSql(string strValue)
        {
            // Doubles each single quote so a value stays inside its quoted literal, e.g. a'b
            // becomes a''b; null passes through as null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 删除手术报告
        /// </summary>
        /// <param name="strOperationNo"></param>
        /// <param name="strDocumentType"></param>
        /// <returns></returns>
        public int DeleteOperationReport(string strOperationNo, string strDocumentType)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.DeleteOperationReportValidate(strOperationNo, strDocumentType);
                if (!string.IsNullOrEmpty(strErr))
                {
                    // Thrown inside the try, so the catch below logs it and rethrows it wrapped in
                    // CIHDDBException instead of letting it leave as it is.
                    throw new CIHDDBInvalidParamExp(strErr);
                }
                string strSQL;
                // The escaped values are concatenated into the template, and slots {0} to {2} take
                // the entity alias and the two property paths in argument order, so the query
                // selects every report of one operation with the given document type.
                strSQL = @"from {0} where {1}='" + EscapeSql(strOperationNo) + @"' and {2}='" + EscapeSql(strDocumentType) + @"'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "OperationReport m", "m.Id.OperationNo", "m.DocumentType");

                // The DAO receives the finished query text, and its return value goes straight
                // back to the caller.
                nRes = idao.DeleteOperationReport(strSQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }

        /// <summary>
        /// 获取手术ID中的最大ID
        /// </summary>
        /// <param name="strOperationNo"></param>
        /// <param name="nItemNo"></param>
        /// <returns></returns>
        public int GetMaxItemNo(string strOperationNo, ref int nItemNo)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.GetMaxItemNoValidate(strOperationNo);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }

                string strSQL;
                // Slot {3} holds the escaped operation number inside quotes, so the query reads
                // the largest item number among that operation's reports.
                strSQL = @"select max({0}) from {1} where {2}='{3}'";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "m.Id.ItemNo", "OperationReport m", "m.Id.OperationNo", EscapeSql(strOperationNo));

                // The DAO writes the maximum into the ref parameter; the return value is the DAO's
                // status.
                nRes = idao.GetMaxItemNo(strSQL, ref nItemNo);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }

        /// <summary>
        /// 更新手术报告
        /// </summary>
        /// <param name="clsOperationReport"></param>
        /// <returns></returns>
        public int UpdateOperationReport(IHDOperationReport clsOperationReport)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.UpdateOperationReportValidate(clsOperationReport);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }
                String strSQL;
                // Slots {0} to {9} are the alias and property paths and {10} to {18} the values in
                // the same order, so {1} m.DocumentType takes {10}, {7} m.FillerScheduleId takes
                // {16}, and the row is chosen by operation number {17} and item number {18}.
                strSQL = @"update {0} set {1}='{10}',{2}='{11}',{3}='{12}',{4}='{13}',{5}='{14}'," +
                    @"{6}='{15}',{7}='{16}' where {8}='{17}' and {9}={18}";

                // Every string value is escaped; nItemNo is the only value written without quotes
                // because it is compared as a number. m.FillerScheduleId is filled from
                // strFilterScheduleId.
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "OperationReport m", "m.DocumentType", "m.FirstMediaName",
                    "m.FirstPath", "m.SecondMediaName", "m.SecondPath", "m.DataType", "m.FillerScheduleId",
                    "m.Id.OperationNo", "m.Id.ItemNo", EscapeSql(clsOperationReport.strDocumentType), EscapeSql(clsOperationReport.strFirstMediaName),
                    EscapeSql(clsOperationReport.strFirstPath), EscapeSql(clsOperationReport.strSecondMediaName),
                    EscapeSql(clsOperationReport.strSecondPath), EscapeSql(clsOperationReport.strDataType), EscapeSql(clsOperationReport.strFilterScheduleId),
                    EscapeSql(clsOperationReport.strOperationNo), clsOperationReport.nItemNo);

                nRes = idao.UpdateOperationReport(strSQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }

        /// <summary>
        /// 插入手术报告
        /// </summary>
        /// <param name="clsOperationReport"></param>
        /// <returns></returns>
        public int InsertOperationReport(IHDOperationReport clsOperationReport)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.InsertOperationReportValidate(clsOperationReport);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }

                // Insert builds a mapped entity and lets the DAO save it, so no query text or
                // escaping is needed here.
                OperationReport entity = new OperationReport();
                entity.Id = new OperationReportId();
                entity.Id.OperationNo = clsOperationReport.strOperationNo;
                // nItemNo must have a value, because .Value throws on an empty nullable, and that
                // exception is logged and wrapped like any other failure.
                entity.Id.ItemNo = (decimal)clsOperationReport.nItemNo.Value;
                entity.DocumentType = clsOperationReport.strDocumentType;
                entity.FirstMediaName  = clsOperationReport.strFirstMediaName;
                entity.FirstPath = clsOperationReport.strFirstPath;
                entity.SecondMediaName = clsOperationReport.strSecondMediaName;
                entity.SecondPath = clsOperationReport.strSecondPath;
                entity.DataType = clsOperationReport.strDataType;
                entity.FillerScheduleId = clsOperationReport.strFilterScheduleId;

                nRes = idao.InsertOperationReport(entity);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }

        /// <summary>
        /// 查询手术报告
        /// </summary>
        /// <param name="clsOperationReportQry"></param>
        /// <param name="clsListOperationReport"></param>
        /// <returns></returns>
        public int SearchOperationReport(IHDOperationReportQry clsOperationReportQry, ref IHDOperationReportList clsListOperationReport)
        {
            int nRes = 0;
            try
            {
                string strErr = vaildate.SearchOperationReportValidate(clsOperationReportQry, clsListOperationReport);
                if (!string.IsNullOrEmpty(strErr))
                {
                    throw new CIHDDBInvalidParamExp(strErr);
                }
                string strSQL;
                // The 1=1 condition lets each optional filter below start with " and" whether or
                // not an earlier filter was added.
                strSQL = @"from {0} where 1=1 ";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "OperationReport m");

                // Null and empty strings both skip their filter, so a query object with no fields
                // set matches every report.
                if (clsOperationReportQry.strOperationNo != null && clsOperationReportQry.strOperationNo != string.Empty)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "m.Id.OperationNo", clsOperationReportQry.strOperationNo);
                }
                if (clsOperationReportQry.strDocumentType != null && clsOperationReportQry.strDocumentType != string.Empty)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "m.DocumentType", clsOperationReportQry.strDocumentType);
                }
                if (clsOperationReportQry.strFilterScheduleId != null && clsOperationReportQry.strFilterScheduleId != string.Empty)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "m.FillerScheduleId", clsOperationReportQry.strFilterScheduleId);
                }
                if (clsOperationReportQry.nItemNo != null)
                {
                    // The item number is concatenated as a number; with only nItemNo set to 3, the
                    // text becomes the base query followed by " and m.Id.ItemNo=3" before the
                    // ordering.
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsOperationReportQry.nItemNo, "m.Id.ItemNo");
                }
                // Sorting by operation number and then item number keeps each operation's reports
                // together in item order.
                strSQL = strSQL + IHDFormatSQL.FormatSQL(" order by {0},m.Id.ItemNo", "m.Id.OperationNo");

                // The DAO fills the caller's list through the ref parameter.
                nRes = idao.SearchOperationReport(strSQL, ref clsListOperationReport);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRes;
        }
    }

}
