/*
 * Business rules over the ActIndexTemp store. Each public method checks its argument through the
 * validator where one is checked, hands the work to the ActIndexTempDAO, and logs any DAO
 * exception before rethrowing it as CIHDDBException. Reads and deletes build query text naming
 * ActIndexTemp T1 and pass it to Load or Del. Inserts pass entities to Save, or a whole list to
 * ExecProc, and new IDs come from a database sequence. SetValidate must run before any method that
 * validates, because clsValidate starts out null.
 */
using System;
using System.Linq;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 功能：援引序号业务规则类。
    /// </summary>
    public class ActIndexTempRules : CIHDDBBase, IValidatenable<ActIndexTempValidate>
    {
        /// <summary>
        /// Data access object supplied by the constructor. Every method except SetValidate routes
        /// its database work through it, and none of them checks it for null.
        /// </summary>
        private ActIndexTempDAO clsDAO = null;

        /// <summary>
        /// Validator set by SetValidate and null until then. Calling InsertActIndexTemp,
        /// GetActIndexTemp or any other validating method first fails with NullReferenceException
        /// on the first check.
        /// </summary>
        private ActIndexTempValidate clsValidate = null;

        /// <summary>
        /// 初始化ActIndexTempRules的新实例。
        /// </summary>
        /// <param name="clsDAO">援引序号的数据访问层实例。</param>
        public ActIndexTempRules(ActIndexTempDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        
        /// <summary>
        /// 设置数据校验类。
        /// </summary>
        /// <param name="validateClass">数据校验类实例。</param>
        public void SetValidate(ActIndexTempValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 插入一条录入缓存记录。
        /// </summary>
        /// <param name="clsActIndexTemp">插入的录入信息对象引用。</param>
        /// <returns>成功插入录入缓存记录个数。</returns>
        /// <exception cref="CIHDDBInvalidParamExp"><b>clsActIndexTemp</b>为null引用或者其属性值为null引用。</exception>
        public int InsertActIndexTemp(IHDActIndexTemp clsActIndexTemp)
        {
            // The argument check runs outside the try block, so CIHDDBInvalidParamExp reaches the
            // caller directly instead of being logged and wrapped.
            if (clsValidate.NullValueOfValidate(clsActIndexTemp))
            {
                throw new CIHDDBInvalidParamExp("clsActIndexTemp");
            }

            int iActIndexCount = 0;
            try
            {
                // The count reported by Save is returned unchanged; the method adds no count of
                // its own.
                iActIndexCount = this.clsDAO.Save(clsActIndexTemp);
            }
            catch (Exception ex)
            {
                // The exception is logged first and then passed to CIHDDBException, so the caller
                // only ever sees the wrapper type for DAO failures.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iActIndexCount;
        }

        /// <summary>
        /// 检索临时的录入信息。
        /// </summary>
        /// <param name="strClientId">客户端ID。</param>
        /// <param name="clsListActIndexTemp">PAS源数据对象。</param>
        /// <returns>检索出来的录入信息记录个数。</returns>
        /// <exception cref="CIHDDBInvalidParamExp"><b>strClientId</b>为null引用或者为string.Empty。</exception>
        public int GetActIndexTemp(string strClientId, ref IHDActIndexTempList clsListActIndexTemp)
        {
            if (clsValidate.NullValueOfValidate(strClientId))
            {
                throw new CIHDDBInvalidParamExp("strClientId");
            }

            int iActIndexCount = 0;
            try
            {
                // The client id is placed inside single quotes in the query text, which is why
                // Replace doubles each embedded quote; O'Brien becomes O''Brien and the literal
                // still closes at the right quote.
                string strSql = "from {0} where {1}='{2}'";
                strSql = IHDFormatSQL.FormatSQL(strSql, "ActIndexTemp T1", "T1.ActClientId",
                    strClientId == null ? null : strClientId.Replace("'", "''"));
                // Appended after the filter so the rows come back sorted by SerialNo.
                strSql = strSql + IHDFormatSQL.FormatSQL(" order by {0}", "T1.SerialNo");
                // Load fills the caller's list through the ref parameter, and its return value is
                // passed back as the record count.
                iActIndexCount = this.clsDAO.Load(strSql, ref clsListActIndexTemp);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iActIndexCount;
        }

        /// <summary>
        /// 申请新的临时援引信息。
        /// </summary>
        /// <param name="lActIndexTempID">返回新的临时援引信息。</param>
        /// <returns>返回申请的记录个数1：表示申请成功，0表示申请失败。</returns>
        public int FetchNewActIndexTempID(ref long lActIndexTempID)
        {
            int iActIndexCount = 0;
            try
            {
                // Reads the next value of the ACT_INDEX_TEMP_SEQ sequence from dual. Each call
                // consumes a value, so IDs fetched but never saved leave gaps.
                string strSql = "select ACT_INDEX_TEMP_SEQ.nextval FROM dual";
                // FetchNewID writes the ID into the caller's variable, and its own return is
                // passed back as this method's count.
                iActIndexCount = this.clsDAO.FetchNewID(strSql, ref lActIndexTempID);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iActIndexCount;
        }

        /// <summary>
        /// 删除临时的录入信息。
        /// </summary>
        /// <param name="lSerialNo">要删除的临时录入信息的ID，即SerialNo。</param>
        /// <returns>删除的记录个数。</returns>
        public int DeleteActIndexTemp(long lSerialNo)
        {
            // There is no validation here. Any long, including zero or a negative value, becomes
            // the filter and simply deletes nothing when no SerialNo matches.
            int iResultDelCount = 0;
            try
            {
                string strSql = "from {0} where {1}={2}";
                // SerialNo is numeric, so it goes into the query without quotes.
                strSql = IHDFormatSQL.FormatSQL(strSql, "ActIndexTemp T1", "T1.SerialNo", lSerialNo);
                // Del receives the query text, and its count is returned as the number of deleted
                // rows.
                iResultDelCount = this.clsDAO.Del(strSql);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResultDelCount;
        }

        /// <summary>
        /// 插入一条援引备份信息。
        /// </summary>
        /// <param name="clsActIndexTemp">插入的援引备份对象引用。</param>
        /// <returns>成功插入援引备份记录个数。</returns>
        public int InsertActIndexTempBackup(IHDActIndexTemp clsActIndexTemp)
        {
            // Validation and saving follow the same steps as InsertActIndexTemp, with the same
            // Save call.
            if (clsValidate.NullValueOfValidate(clsActIndexTemp))
            {
                throw new CIHDDBInvalidParamExp("clsActIndexTemp");
            }

            int iActIndexCount = 0;
            try
            {
                iActIndexCount = this.clsDAO.Save(clsActIndexTemp);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iActIndexCount;
        }

        /// <summary>
        /// 检索临时的援引备份信息。
        /// </summary>
        /// <param name="strClientId">客户端ID。</param>
        /// <param name="clsListActIndexTemp">援引结果集对象引用。</param>
        /// <returns>检索出来的援引备份信息记录个数。</returns>
        public int GetActIndexTempBackup(string strClientId, ref IHDActIndexTempList clsListActIndexTemp)
        {
            if (clsValidate.NullValueOfValidate(strClientId))
            {
                throw new CIHDDBInvalidParamExp("strClientId");
            }

            int iActIndexCount = 0;
            try
            {
                // Builds the same ActIndexTemp query as GetActIndexTemp, quote doubling included:
                // filtered by ActClientId and ordered by SerialNo.
                string strSql = "from {0} where {1}='{2}'";
                strSql = IHDFormatSQL.FormatSQL(strSql, "ActIndexTemp T1", "T1.ActClientId",
                    strClientId == null ? null : strClientId.Replace("'", "''"));
                strSql = strSql + IHDFormatSQL.FormatSQL(" order by {0}", "T1.SerialNo");
                iActIndexCount = this.clsDAO.Load(strSql, ref clsListActIndexTemp);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iActIndexCount;
        }

        /// <summary>
        /// 删除临时的援引备份信息。
        /// </summary>
        /// <param name="lSerialNo">要删除的临时援引备份信息的ID，即SerialNo。</param>
        /// <returns>删除的记录个数。</returns>
        public int DeleteActIndexTempBackup(long lSerialNo)
        {
            int iResultDelCount = 0;
            try
            {
                // Deletes by SerialNo from ActIndexTemp, using the same query as
                // DeleteActIndexTemp.
                string strSql = "from {0} where {1}={2}";
                strSql = IHDFormatSQL.FormatSQL(strSql, "ActIndexTemp T1", "T1.SerialNo", lSerialNo);
                iResultDelCount = this.clsDAO.Del(strSql);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResultDelCount;
        }

        /// <summary>
        /// 插入多条临时援引信息。
        /// </summary>
        /// <param name="clsListActIndexTemp">援引结果集对象引用。</param>
        /// <returns>成功插入援引备份记录个数。</returns>
        public int InsertActIndexTemp1(IHDActIndexTempList clsListActIndexTemp)
        {
            // Only the list reference itself goes through this check before the list is handed on.
            if (clsValidate.NullValueOfValidate(clsListActIndexTemp))
            {
                throw new CIHDDBInvalidParamExp("clsListActIndexTemp");
            }

            int iActIndexCount = 0;
            try
            {
                // The whole list goes to ExecProc in one call, and the count it returns is passed
                // back.
                iActIndexCount = this.clsDAO.ExecProc(clsListActIndexTemp);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iActIndexCount;
        }
    }
}
