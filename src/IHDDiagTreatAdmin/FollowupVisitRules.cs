/*
 * Inserts, updates and lists follow-up visit plans, and draws new plan numbers from an Oracle
 * sequence, passing each request to the injected DAO. Each public method first checks its
 * arguments through the validator set by SetValidate, which must be called beforehand. A failed
 * check throws CIHDDBInvalidParamExp naming the field. DAO exceptions are logged and rethrown
 * wrapped in CIHDDBException.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.IHDDiagTreatAdmin
{    
    public class FollowupVisitRules : CIHDDBBase, IValidatenable<FollowupVisitValidate>
    {
        //数据库操作对象
        private FollowupVisitDAO clsDAO;
        //验证类
        private FollowupVisitValidate clsValidate;

        //构造函数
        public FollowupVisitRules(FollowupVisitDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        //设置验证类
        public void SetValidate(FollowupVisitValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 插入随访计划信息
        /// </summary>
        /// <param name="clsFollowupVisitPlan">随访计划信息列表</param>
        /// <returns>小于0异常，等于0没有记录，大于0插入数量</returns>
        public int InsertFollowupVisitPlan(
            IHDFollowupVisitPlan clsFollowupVisitPlan)
        {
            // Throws when the validator's check returns true. The plan itself is tested first,
            // then its patient id and visit number, so the object is checked before its fields are
            // read.
            if(clsValidate.NullValueOfValidate(clsFollowupVisitPlan))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlan"));
            if(clsValidate.NullValueOfValidate(clsFollowupVisitPlan.strPatientId))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlan.strPatientId"));
            if(clsValidate.NullValueOfValidate(clsFollowupVisitPlan.nVisitNo))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlan.nVisitNo"));

            int nRecordCount = 0;
            try
            {
                // Returns whatever count the DAO's Save reports.
                nRecordCount = this.clsDAO.Save(clsFollowupVisitPlan);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }

        /// <summary>
        /// 修改随访计划信息
        /// </summary>
        /// <param name="clsFollowupVisitPlan">随访计划信息列表</param>
        /// <returns>小于0异常，等于0没有记录，大于0修改数量</returns>
        public int UpdateFollowupVisitPlan(
            IHDFollowupVisitPlan clsFollowupVisitPlan)
        {
            if (clsValidate.NullValueOfValidate(clsFollowupVisitPlan))
                throw (new CIHDDBInvalidParamExp("clsFollowupVisitPlan"));
            // Update also requires the plan number, which insert does not check.
            if (clsValidate.NullValueOfValidate(clsFollowupVisitPlan.strPlanNo))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlan.strPlanNo"));
            if(clsValidate.NullValueOfValidate(clsFollowupVisitPlan.strPatientId))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlan.strPatientId"));
            if(clsValidate.NullValueOfValidate(clsFollowupVisitPlan.nVisitNo))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlan.nVisitNo"));

            int nRecordCount = 0;
            try
            {
                nRecordCount = this.clsDAO.Update(clsFollowupVisitPlan);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }

        /// <summary>
        /// 获取随访计划信息列表
        /// </summary>
        /// <param name="clsFollowupVisitPlanQry">随访计划查询条件</param>
        /// <param name="clsListFollowupVisitPlan">随访计划信息列表</param>
        /// <returns>小于0异常，等于0没有记录，大于0数量</returns>
        public int GetFollowupVisitPlanList(
            IHDFollowupVisitPlanQry clsFollowupVisitPlanQry, 
            ref IHDFollowupVisitPlanList clsListFollowupVisitPlan)
        {
            // Only the query object and its patient id are checked; the plan number and department
            // code are optional.
            if (clsValidate.NullValueOfValidate(clsFollowupVisitPlanQry))
                throw (new CIHDDBInvalidParamExp("clsFollowupVisitPlanQry"));
            if (clsValidate.NullValueOfValidate(clsFollowupVisitPlanQry.strPatientId))
                throw(new CIHDDBInvalidParamExp("clsFollowupVisitPlanQry.strPatientId"));

            int nRecordCount = 0;
            try
            {
                StringBuilder strHql = new StringBuilder();
                // The patient id is passed to IHDFormatSQL as an argument, its quotes doubled.
                strHql.Append(IHDFormatSQL.FormatSQL("from {0} where {1}='{2}'",
                    "FollowupVisit T1","T1.PatientId",
                    clsFollowupVisitPlanQry.strPatientId.Replace("'", "''")));
                // A plan number narrows the query to that plan, and the department code is then
                // ignored; the department filter applies only when no plan number is given. Both
                // values have their quotes doubled and are placed directly in the format text.
                if (!string.IsNullOrEmpty(clsFollowupVisitPlanQry.strPlanNo))
                {
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}='" 
                        + clsFollowupVisitPlanQry.strPlanNo.Replace("'", "''") + "'", "T1.PlanNo"));
                }
                else if (!string.IsNullOrEmpty(clsFollowupVisitPlanQry.strDeptCode))
                {
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}='" 
                        + clsFollowupVisitPlanQry.strDeptCode.Replace("'", "''") + "'", "T1.DeptCode"));
                }

                // Results are ordered by entry date.
                strHql.Append(IHDFormatSQL.FormatSQL(" order by {0}","T1.EnterDate"));

                nRecordCount = this.clsDAO.Load(strHql.ToString(), ref clsListFollowupVisitPlan);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }

        /// <summary>
        /// 取得随访计划序号
        /// </summary>
        /// <param name="strSerialNo">随访计划序号</param>
        /// <returns>=0成功 小于0异常</returns>
        public int FetchFollowupVisitPlanNo(ref string strSerialNo)
        {
            // The result is whatever ExecSql reports, because any failure throws instead.
            int nResult = 0;
            string strSql = string.Empty;

            // to_char turns the sequence value into text so it can be read through
            // ExecSql<string>; every call consumes one sequence value.
            strSql = "select to_char(FOLLOWUP_VISIT_PLAN_NO_SEQ.NextVal) "
                   + "from dual ";
            try
            {
                nResult = this.clsDAO.ExecSql<string>(strSql, ref strSerialNo);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nResult;
        }
    }
}
