/*
 * Checks care report requests and passes them to CareReportDAO. Each public method first tests its
 * required values with the validator and throws CIHDDBInvalidParamExp carrying the name of the
 * failing value. It then calls the DAO inside a try block that logs any failure through AddLog and
 * rethrows it wrapped in CIHDDBException. SetValidate must be called before any other method,
 * because clsValidate is only assigned there and every method uses it first. The search and
 * max-item paths build HQL text from the caller's values before handing it to the DAO.
 */
using System;
using DataDeal.IHDCareTreat;
using DataDeal.LANNEVELCareTreat;
using EMRS.DataModel;

namespace DataDeal.LANNEVELCareTreat
{
    /// <summary>
    /// Business rules for care reports, combining the shared logging base with an injectable
    /// CareReportValidate.
    /// </summary>
    public class CareReportRules : CIHDDBBase, IValidatenable<CareReportValidate>
    {
        /// <summary>
        /// The DAO that runs all persistence calls, supplied by the constructor.
        /// </summary>
        private CareReportDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate is called, so any method called earlier fails on its first
        /// check.
        /// </summary>
        private CareReportValidate clsValidate;
        /// <summary>
        /// Only the DAO is injected here; the validator arrives separately through SetValidate.
        /// </summary>
        public CareReportRules(CareReportDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        public void SetValidate(CareReportValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        /// <summary>
        /// 新增一条护理记录
        ///  如果为空，异常处理
        /// <para>nItemNo</para>
        /// <para>strPatientID</para>
        /// <para>strDocumentType</para>
        /// <para>strDocumentIdentify</para>
        /// <para>nVisitID</para>
        /// </summary>
        /// <param name="clsCareReport">实体</param>
        /// <returns>成功，大于0 失败，小于0</returns>
        public int InsertCareReport(LANNEVELCareReport clsCareReport)
        {
            // The whole report is checked before its fields, and the first failing check decides
            // which name the exception reports.
            if (this.clsValidate.NullValueOfValidate(clsCareReport))
                throw new CIHDDBInvalidParamExp("clsCareReport");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.nItemNo))
                throw new CIHDDBInvalidParamExp("clsCareReport.nItemNo");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.strPatientID))
                throw new CIHDDBInvalidParamExp("clsCareReport.strPatientID");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.strDocumentType))
                throw new CIHDDBInvalidParamExp("clsCareReport.strDocumentType");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.strDocumentIdentify))
                throw new CIHDDBInvalidParamExp("clsCareReport.strDocumentIdentify");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.nVisitID))
                throw new CIHDDBInvalidParamExp("clsCareReport.nVisitID");
            // The DAO's result is returned unchanged; if the DAO throws, the method throws instead
            // of returning.
            int nRes = 0;
            try
            {
                nRes = this.clsDAO.Save(clsCareReport);
            }
            catch (Exception err)
            {
                // The error is logged before it is wrapped, so the log holds the DAO's own
                // exception.
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRes;
        }
        /// <summary>
        /// 修改一条护理记录
        /// 如果为空，异常处理
        /// <para>nItemNo</para>
        /// <para>strPatientID</para>
        /// <para>strDocumentType</para>
        /// <para>strDocumentIdentify</para>
        /// <para>nVisitID</para>
        /// </summary>
        /// <param name="clsCareReport">实体</param>
        /// <returns>成功，大于零 失败，小于0</returns>
        public int UpdateCareReport(LANNEVELCareReport clsCareReport)
        {
            if (this.clsValidate.NullValueOfValidate(clsCareReport))
                throw new CIHDDBInvalidParamExp("clsCareReport");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.nItemNo))
                throw new CIHDDBInvalidParamExp("clsCareReport.nItemNo");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.strPatientID))
                throw new CIHDDBInvalidParamExp("clsCareReport.strPatientID");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.strDocumentType))
                throw new CIHDDBInvalidParamExp("clsCareReport.strDocumentType");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.strDocumentIdentify))
                throw new CIHDDBInvalidParamExp("clsCareReport.strDocumentIdentify");
            if (this.clsValidate.NullValueOfValidate(clsCareReport.nVisitID))
                throw new CIHDDBInvalidParamExp("clsCareReport.nVisitID");
            int nRes = 0;
            try
            {
                // Update uses the same five required values as insert, so a record is identified
                // the same way in both paths.
                nRes = this.clsDAO.Update(clsCareReport);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRes;
        }
        /// <summary>
        /// 查询一条护理记录
        /// 如果参数为空，异常处理
        /// <para>strPatientID</para>
        /// <para>nVisitID</para>
        /// <para>nItemNo</para>
        /// <para>strDocumentIdentify</para>
        /// <para>strDocumentType</para>
        /// </summary>
        /// <param name="clsCareReportQry">实体</param>
        /// <param name="clsListCareReport">返回实体列表</param>
        /// <returns>成功，大于零 失败，小于0</returns>
        public int SearchCareReport(LANNEVELCareReportQry clsCareReportQry, ref LANNEVELCareReportList clsListCareReport)
        {
            // Only the query object is required; every filter field is optional, and an empty
            // query loads all care reports.
            if (this.clsValidate.NullValueOfValidate(clsCareReportQry))
                throw new CIHDDBInvalidParamExp("clsCareReportQry");
            int nRes = 0;
            try
            {
                // The "1=1" lets every filter below start with " and " without tracking whether it
                // is the first condition.
                string strHqlCondition = "from {0} where 1=1";
                // The entity name and alias CareReport T1 fill the table slot, and the filters
                // below refer to that alias.
                strHqlCondition = LANNEVELFormatSQL.FormatSQL(strHqlCondition, new object[] { "CareReport T1" });
                // String filters are skipped when null or empty, so an empty string never narrows
                // the search.
                if (clsCareReportQry.strPatientID != null && clsCareReportQry.strPatientID != string.Empty)
                {
                    strHqlCondition += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.Id.PatientId", clsCareReportQry.strPatientID);
                }
                if (clsCareReportQry.strDocumentType != null && clsCareReportQry.strDocumentType != string.Empty)
                {
                    strHqlCondition += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.DocumentType", clsCareReportQry.strDocumentType);
                }
                if (clsCareReportQry.nVisitID != null)
                {
                    // The numeric value is joined into the template before formatting, so only {0}
                    // is filled. For example, nVisitID 3 gives " and T1.Id.VisitId=3".
                    strHqlCondition += LANNEVELFormatSQL.FormatSQL(" and {0}=" + clsCareReportQry.nVisitID, "T1.Id.VisitId");
                }
                if (clsCareReportQry.nItemNo != null)
                {
                    strHqlCondition += LANNEVELFormatSQL.FormatSQL(" and {0}=" + clsCareReportQry.nItemNo, "T1.Id.ItemNo");
                }
                if (clsCareReportQry.strDocumentIdentify != null && clsCareReportQry.strDocumentIdentify != string.Empty)
                {
                    strHqlCondition += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.DocumentIdentify", clsCareReportQry.strDocumentIdentify);
                }
                // The DAO fills the caller's list through the ref parameter and returns its own
                // status code.
                nRes = this.clsDAO.Load(strHqlCondition, ref clsListCareReport);
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRes;
        }

        /// <summary>
        /// 得到该患者的此次住院的最大的ItemNo
        /// 如果参数为空，异常处理
        /// </summary>
        /// <param name="strPatientID">患者编号</param>
        /// <param name="nVisitID">就诊次数</param>
        /// <param name="nItemNo">返回最大值</param>
        /// <returns>成功 大于等于0 失败 小于0</returns>
        public int GetMaxItemNo(string strPatientID, int nVisitID, ref int nItemNo)
        {
            // Only the patient id is checked, because nVisitID is a plain int and cannot be null.
            if (this.clsValidate.NullValueOfValidate(strPatientID))
                throw new CIHDDBInvalidParamExp("strPatientID");
            int nRes = 0;
            try
            {
                // The patient id slot sits inside quotes and the visit id slot does not. With
                // strPatientID P1 and nVisitID 2, the filled text compares PatientId with 'P1' and
                // VisitId with 2.
                string strHqlString = "select max({0}) from {1} where {2}='{3}' and {4}={5}";
                strHqlString = LANNEVELFormatSQL.FormatSQL(strHqlString, new object[] 
				{ 
                    "T1.Id.ItemNo",
                    "CareReport T1",
                    "T1.Id.PatientId",
                    strPatientID,
                    "T1.Id.VisitId",
                    nVisitID 
                }
                    );
                // The DAO writes the maximum into the caller's nItemNo through the ref parameter.
                nRes = this.clsDAO.GetMaxItemNo(strHqlString, ref nItemNo);               
            }
            catch (Exception err)
            {
                AddLog(err);
                throw new CIHDDBException(err);
            }
            return nRes;
        }
    }
}
