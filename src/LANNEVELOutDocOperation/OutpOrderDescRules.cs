/*
 * Checks an outpatient order-description record and saves it through the injected DAO, and loads
 * one such record by visit date and visit number with an HQL query. SetValidate must be called
 * before InsertOutpOrderDesc, because that method uses the validator on its first line. Both
 * operations log any exception thrown by the DAO and rethrow it wrapped in CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using DataDeal.IHDOutDocOperation;

namespace DataDeal.LANNEVELOutDocOperation {
    /// <summary>
    /// 门诊病历-医嘱
    /// </summary>
    public class OutpOrderDescRules : CIHDDBBase, IValidatenable<OutpOrderDescValidate> {
        private OutpOrderDescDAO clsDAO = null;
        private OutpOrderDescValidate clsValidate = null;

        public OutpOrderDescRules(OutpOrderDescDAO clsDAO) {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(OutpOrderDescValidate validateClass) {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 新增门诊病历 医嘱
        /// </summary>
        /// <param name="clsOutpOrderDesc"></param>
        /// <returns></returns>
        public int InsertOutpOrderDesc ( IHDTBDOutpOrderDesc clsOutpOrderDesc) {
            // The record, then its visit date, then its visit number are each checked in turn. Any
            // one that fails throws CIHDDBInvalidParamExp naming that field, so the DAO only sees
            // records that pass all three checks.
            if (this.clsValidate.NullValueOfValidate(clsOutpOrderDesc))
                throw new CIHDDBInvalidParamExp("clsOutpOrderDesc");
            if (this.clsValidate.NullValueOfValidate(clsOutpOrderDesc.dtVisitDate))
                throw new CIHDDBInvalidParamExp("clsOutpOrderDesc.dtVisitDate");
            if (this.clsValidate.NullValueOfValidate(clsOutpOrderDesc.nVisitNO))
                throw new CIHDDBInvalidParamExp("clsOutpOrderDesc.nVisitNO");
            int nResult = 0;
            try {
                nResult = this.clsDAO.Save(clsOutpOrderDesc);
            } catch (Exception exp) {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nResult;
        }


        public int GetOutpOrderDesc(DateTime dtVisitDate, int nVisitNO, ref IHDTBDOutpOrderDesc clsOutpOrderDesc) {
            int nResult = 0;
            try {
                string strHql = "from {0} where {1}={2} and {3}={4}";
                // The template's numbered slots receive, in order: the aliased entity, the
                // visit-date path, a to_date expression built from dtVisitDate in
                // DATE_TIME_FORMAT, the visit-number path and nVisitNO. The query therefore
                // matches on visit date and visit number together.
                strHql = LANNEVELFormatSQL.FormatSQL(strHql, "OutpOrderDesc T1", "T1.Id.VisitDate", "to_date('" + dtVisitDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.Id.VisitNo", nVisitNO);
                nResult = this.clsDAO.Load(strHql, ref clsOutpOrderDesc);
            } catch (Exception exp) {
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nResult;
        }
    }
}
