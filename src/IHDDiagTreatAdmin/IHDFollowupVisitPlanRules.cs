/*
 * Loads a patient's follow-up visit plans together with their plan items.
 * GetFollowupVisitPlanAndItemList validates the query object, builds one SQL statement joining the
 * plan table to its item table, narrows it by plan number or department when given, and orders it.
 * It then passes the statement to the DAO, which fills the caller's list and returns the count.
 * SetValidate must run first, because the validator field is used before anything else. Database
 * errors are logged and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;
using NHibernate; 

namespace DataDeal.IHDDiagTreatAdmin
{
     /// <summary>
    /// 随诊计划表<see cref="EMRS.DataModel.IHDFollowupVisitPlan"/>的逻辑处理的类
    /// </summary>
    public class IHDFollowupVisitPlanRules :CIHDDBBase, IValidatenable<IHDFollowupVisitPlanValidate>
    {
        private IHDFollowupVisitPlanDAO clsDAO;
        private IHDFollowupVisitPlanValidate clsValidate;
        /// <summary>
        /// 构造函数
        /// </summary>		
        /// <param name="clsDAO">
        /// 随诊计划表的数据访问类的对象的引用
        /// </param>
        public IHDFollowupVisitPlanRules(IHDFollowupVisitPlanDAO clsDAO)
		{
			this.clsDAO = clsDAO;
		}//public IHDFollowupVisitPlanRules(IHDFollowupVisitPlanDAO clsDAO)
		/// <summary>
		/// 设置随诊计划表的有效性检查的类的对象的引用<see cref="IHDFollowupVisitPlanValidate"/>
		/// </summary>
		/// <param name="validateClass">
        /// 随诊计划表有效性检查的类<see cref="IHDFollowupVisitPlanValidate"/>的对象的引用
		/// </param>
		public void SetValidate(IHDFollowupVisitPlanValidate validateClass)
		{
			clsValidate = validateClass;
		}//public void SetValidate(IHDFollowupVisitPlanValidate validateClass)
        /// <summary>
        /// 取得随诊计划表及随诊计划项目表信息IHDFollowupVisitPlan
        /// </summary>
        /// <param name="clsFollowupVisitPlanQry">随诊计划查询对象<see cref="IHDFollowupVisitPlanQry"/>,输入</param>
        /// <param name="clsListFollowupVisitPlan">随诊计划对象数组<see cref="EMRS.DataModel.IHDFollowupVisitPlan"/>,输出</param>
        /// <returns>影响行数</returns>
        public int GetFollowupVisitPlanAndItemList(IHDFollowupVisitPlanQry clsFollowupVisitPlanQry, ref IHDFollowupVisitPlanList clsListFollowupVisitPlan)
        {
            // A true result from the validator means the value is missing, so both the query
            // object and its patient ID are required. These checks run outside the try, so their
            // exceptions are not logged.
            if (true == clsValidate.NullValueOfValidate(clsFollowupVisitPlanQry))
                throw new CIHDDBInvalidParamExp("clsFollowupVisitPlanQry");
            if (true == clsValidate.NullValueOfValidate(clsFollowupVisitPlanQry.strPatientId))
                throw new CIHDDBInvalidParamExp("clsFollowupVisitPlanQry.strPatientId");
            int nReturn = 0;
            try
            {
                StringBuilder sbQryStatement = new StringBuilder();
                // With the placeholders filled from the array in order, the statement selects
                // eight plan columns from FOLLOWUP_VISIT T1 and the item columns from
                // FOLLOWUP_VISIT_ITEMS T2. The T2 columns that repeat T1 names get the aliases
                // planno, doc, patientid, visitno and visitdate. T1.PLAN_NO=T2.PLAN_NO(+) is an
                // Oracle outer join, so a plan with no items still comes back as one row with null
                // item columns. Single quotes in the patient ID are doubled before it goes into
                // the literal.
                sbQryStatement.Append(IHDFormatSQL.FormatSQL("select {0},{1},{2},{3},{4},{5},{6},{7},{8} planno,{9},{10},{11},{12},{13},{14},{15},{16} doc,{17} patientid," +
                                                    "{18} visitno,{19} visitdate from {20},{21} where {22}={23}(+) and {24}='{25}'",
                                                    new object[] {
                                                             "T1.PLAN_NO",
                                                             "T1.PATIENT_ID",
                                                             "T1.VISIT_NO",
                                                             "T1.VISIT_DATE",
                                                             "T1.PLAN_SUBJECT",
                                                             "T1.DEPT_CODE",
                                                             "T1.DOCTOR",
                                                             "T1.ENTER_DATE",
                                                             "T2.PLAN_NO",
                                                             "T2.PLAN_ITEM_NO",
                                                             "T2.PLAN_DATE",
                                                             "T2.PLAN_CONTENT",
                                                             "T2.MESSAGE_ALERT",
                                                             "T2.MESSAGE_CONTENT",
                                                             "T2.MESSAGE_ALERT_STATE",
                                                             "T2.FOLLOWUP_VISIT_STATE",
                                                             "T2.DOCTOR",
                                                             "T2.PATIENT_ID",
                                                             "T2.VISIT_NO",
                                                             "T2.VISIT_DATE",
                                                             "FOLLOWUP_VISIT T1",
                                                             "FOLLOWUP_VISIT_ITEMS T2",
                                                             "T1.PLAN_NO",
                                                             "T2.PLAN_NO",
                                                             "T1.PATIENT_ID",
                                                             (clsFollowupVisitPlanQry.strPatientId ?? string.Empty).Replace("'", "''") }));
                // Plan number takes precedence: when it is set, the department code is ignored.
                // When neither is set, all of the patient's plans are returned.
                if (false == string.IsNullOrEmpty(clsFollowupVisitPlanQry.strPlanNo)) //随诊计划号
                    sbQryStatement.Append(IHDFormatSQL.FormatSQL(" and {0}='" + clsFollowupVisitPlanQry.strPlanNo.Replace("'", "''") + "'", new object[] { "T1.PLAN_NO" }));
                else if (false == string.IsNullOrEmpty(clsFollowupVisitPlanQry.strDeptCode)) //科室代码
                    sbQryStatement.Append(IHDFormatSQL.FormatSQL(" and {0}='" + clsFollowupVisitPlanQry.strDeptCode.Replace("'", "''") + "'", new object[] { "T1.DEPT_CODE" }));
                // Ordering by entry date, plan number and item number keeps each plan's rows
                // together, with its items in item order.
                sbQryStatement.Append(IHDFormatSQL.FormatSQL(" order by {0},{1},{2}", new object[] { "T1.ENTER_DATE", "T1.PLAN_NO", "T2.PLAN_ITEM_NO" }));
                // The DAO receives the finished SQL and fills the caller's list through the ref
                // argument.
                nReturn = clsDAO.Load(sbQryStatement.ToString(), ref clsListFollowupVisitPlan);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }//public int GetFollowupVisitPlanAndItemList(IHDFollowupVisitPlanQry clsFollowupVisitPlanQry, ref IHDFollowupVisitPlanList clsListFollowupVisitPlan)
   }
}
