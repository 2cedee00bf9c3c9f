/*
 * Service layer for cancel-submit records: it draws new numbers from an Oracle sequence, saves
 * lists of records, and searches them by department, doctor and a cancel date range. Each call
 * delegates to the DAO passed to the constructor. SetValidate must be called before
 * SaveCancelSubmitMrRec or SearchCancelSubmitMrRec, because both call the validator set there. DAO
 * failures are logged through AddLog and rethrown as CIHDDBException, while a rejected argument
 * throws CIHDDBInvalidParamExp before any database work.
 */
using System;
using ModelMapping;
using NHibernate.Criterion;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 解除病案提交
    /// </summary>
    public class CancelSubmitMrRecRules : CIHDDBBase, IValidatenable<CancelSubmitMrRecValidate> 
    {
        private CancelSubmitMrRecDAO clsDAO;
        private CancelSubmitMrRecValidate clsValidate;

        /// <summary>
        /// 构建函数
        /// </summary>
        /// <param name="clsDAO"></param>
        public CancelSubmitMrRecRules(CancelSubmitMrRecDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(CancelSubmitMrRecValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 获取解除提交标识
        /// </summary>
        /// <returns></returns>
        public int FetchNewCancelSubmitMrRecNo()
        {
            int No = 0;
            try
            {
                // Each call advances the Oracle sequence, so a number is consumed even if it is
                // never saved.
                string strSql = "select CANCEL_SUBMIT_MR_REC_NO_SEQ.Nextval from dual";
                No =clsDAO.FetchNewCancelSubmitMrRecNo(strSql);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return No;
        }
        /// <summary>
        /// Rejects a list the validator reports as null, then hands the whole list to the DAO; the
        /// DAO's return value becomes the result.
        /// </summary>
        public int SaveCancelSubmitMrRec(EMRS.DataModel.IHDCancelSubmitMrRecList clsListCancelSubmitMrRec)
        {
            // This check sits outside the try block, so CIHDDBInvalidParamExp reaches the caller
            // unwrapped and unlogged.
            if (clsValidate.NullValueOfValidate(clsListCancelSubmitMrRec))
                throw new CIHDDBInvalidParamExp("clsListCancelSubmitMrRec");

            int nResult = 0;
            try
            {
                nResult = clsDAO.SaveCancelSubmitMrRec(clsListCancelSubmitMrRec);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }

        /// <summary>
        /// 查询解除提交记录
        /// </summary>
        /// <param name="clsCancelSubmitMrRecQry">查询解除提交的SQL拼接</param>
        /// <param name="clsListCancelSubmitMrRec">返回解除提交列表</param>
        /// <returns></returns>
        public int SearchCancelSubmitMrRec(EMRS.DataModel.IHDCancelSubmitMrRecQry clsCancelSubmitMrRecQry,
            ref EMRS.DataModel.IHDCancelSubmitMrRecList clsListCancelSubmitMrRec)
        {
            if (clsValidate.NullValueOfValidate(clsCancelSubmitMrRecQry))
                throw new CIHDDBInvalidParamExp("clsCancelSubmitMrRecQry");
            int nResult = 0;

            try
            {
                string strQry = "from CancelSubmitMrRec m where 1=1";

                // Single quotes are doubled before the value goes inside the quoted literal, e.g.
                // O'Neil becomes 'O''Neil'. A null or empty code adds no filter.
                if (!String.IsNullOrEmpty(clsCancelSubmitMrRecQry.strSubmitDeptCode))
                    strQry += string.Format(" and m.SubmitDeptCode='{0}'", clsCancelSubmitMrRecQry.strSubmitDeptCode.Replace("'", "''"));

                if (!String.IsNullOrEmpty(clsCancelSubmitMrRecQry.strSubmitDoctorId))
                    strQry += string.Format(" and m.SubmitDoctorId='{0}'", clsCancelSubmitMrRecQry.strSubmitDoctorId.Replace("'", "''"));

                if (clsCancelSubmitMrRecQry.dtCancelSubmitDateFrom != null)
                {
                    // Formatting with DATE_FORMAT and reparsing with 00:00:00 drops the time of
                    // day, so the lower bound is the start of that day, inclusive.
                    DateTime startT = DateTime.Parse(clsCancelSubmitMrRecQry.dtCancelSubmitDateFrom.Value.ToString(DATE_FORMAT) + " 00:00:00");

                    strQry = strQry + string.Format(" and {0}>=to_date('" + startT.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "m.CancelSubmitDate");
                }

                if (clsCancelSubmitMrRecQry.dtCancelSubmitDateTo != null)
                {
                    // The same truncation with 23:59:59 makes the upper bound cover the whole end
                    // day. The text from DATE_TIME_FORMAT must fit the to_date mask yyyy-MM-dd
                    // hh24:mi:ss.
                    DateTime toT = DateTime.Parse(clsCancelSubmitMrRecQry.dtCancelSubmitDateTo.Value.ToString(DATE_FORMAT) + " 23:59:59");
                    strQry = strQry + string.Format(" and {0}<=to_date('" + toT.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "m.CancelSubmitDate");
                }
                nResult = clsDAO.Load(
                    strQry,
                    ref clsListCancelSubmitMrRec);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }
    }
}
