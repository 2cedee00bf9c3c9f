/*
 * Handles follow-up visit plan items. Insert hands the transfer object to the DAO's Save. Update
 * builds a raw SQL UPDATE against FOLLOWUP_VISIT_ITEMS, and delete runs HQL that matches the plan
 * number. Insert and update call clsValidate, so SetValidate must run first. Their argument checks
 * sit outside the try block, so rejected arguments reach the caller unlogged and unwrapped.
 * Failures inside the try blocks are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;


namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>
    /// 随访记划实现类
    /// </summary>
    public class FollowupVisitItemsRules : CIHDDBBase, IValidatenable<FollowupVisitItemsValidate>
    {
        /// <summary>
        /// The DAO is set by the constructor and shared by all three operations.
        /// </summary>
        private  FollowupVisitItemsDAO clsDAO=null;
        private  FollowupVisitItemsValidate clsValidate=null;
        /// <summary>
        /// 类型构造函数
        /// </summary>
        /// <param name="clsDAO"></param>
        public FollowupVisitItemsRules(FollowupVisitItemsDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置数据验证实体类 
        /// </summary>
        public void SetValidate(FollowupVisitItemsValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 新增随访项目表(随访任务)
        /// </summary>
        public int InsertFollowupVisitPlanItem(IHDFollowupVisitPlanItem clsFollowupVisitPlanItem)
        {
           // A true result from the validator rejects the item before anything is saved.
           if (clsValidate.NullValueOfValidate(clsFollowupVisitPlanItem)==true)
            {
                throw new CIHDDBInvalidParamExp(@"clsFollowupVisitPlanItem");
            }
            int iRet = 0;
            try
            { 
             
                // Save's integer result is returned to the caller unchanged.
                iRet= clsDAO.Save(clsFollowupVisitPlanItem);
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }
            return iRet;
        }

        /// <summary>
        /// 修改随访记划信息
        /// </summary>
        public int UpdateFollowupVisitPlanItem(IHDFollowupVisitPlanItem clsFollowupVisitPlanItem)
        {
            #region -----参数检查
            if (clsValidate.NullValueOfValidate(clsFollowupVisitPlanItem))
            {
                throw new CIHDDBInvalidParamExp("clsFollowupVisitPlanItem");
            }

            // The plan number is required because it forms the where clause below.
            if (clsValidate.NullValueOfValidate(clsFollowupVisitPlanItem.strPlanNo))
            {
                throw new CIHDDBInvalidParamExp("clsFollowupVisitPlanItem.strPlanNo");
            }
            #endregion

            int iRet = 0;
            try
            {
                
                // The {0} placeholder receives the table name, and the SET and WHERE parts are
                // appended afterwards.
                string sql = @"UPDATE {0}";
                {
                    string strSetSql = string.Empty;
                    string strDatetime;
                    sql = IHDFormatSQL.FormatSQL(sql, new object[] { "FOLLOWUP_VISIT_ITEMS" });
                   
                    // The status is written as its char value inside quotes.
                    if (clsFollowupVisitPlanItem.eFollowupVisitStatus != (IHDEnumFollowupVisitStatus?)null)
                        strSetSql += IHDFormatSQL.FormatSQL(@" {0}='" + (char?)clsFollowupVisitPlanItem.eFollowupVisitStatus + @"'" , new object[] { "FOLLOWUP_VISIT_ITEMS.FOLLOWUP_VISIT_STATE"});//随访状态-门诊随访情况,
                    if (clsFollowupVisitPlanItem.nVisitNo != (int?)null)
                    {
                        // This fragment ends with a comma because a VISIT_DATE assignment always
                        // follows it. VISIT_DATE is therefore only written when VisitNo is given.
                        strSetSql += (strSetSql.Length > 0 ? "," : "") + IHDFormatSQL.FormatSQL(@" {0}='" + (int?)clsFollowupVisitPlanItem.nVisitNo + @"',", new object[] { "FOLLOWUP_VISIT_ITEMS.VISIT_NO" });//随访次数
                        if (clsFollowupVisitPlanItem.dtVisitDateTime != (DateTime?)null)
                        {
                            // DATE_TIME_FORMAT must produce text matching the Oracle mask
                            // 'yyyy-MM-dd hh24:mi:ss' in To_Date on the next line.
                            strDatetime = clsFollowupVisitPlanItem.dtVisitDateTime.Value.ToString(DATE_TIME_FORMAT);
                            strSetSql += IHDFormatSQL.FormatSQL(@" {0}=To_Date('" + strDatetime + @"','yyyy-MM-dd hh24:mi:ss')", new object[] { "FOLLOWUP_VISIT_ITEMS.VISIT_DATE" });
                        }
                        else
                            strSetSql += IHDFormatSQL.FormatSQL(@" {0}=''", new object[] { "FOLLOWUP_VISIT_ITEMS.VISIT_DATE" });
                    }
 
                    // When no field was given, no SET clause is added.
                    if (strSetSql.Length > 0)
                    {
                        sql += (" SET " + strSetSql);
                    }

                    if (!string.IsNullOrEmpty(clsFollowupVisitPlanItem.strPlanNo))
                    {
                        // The plan number is quote-escaped by doubling, the same way as in the
                        // other methods.
                        sql += IHDFormatSQL.FormatSQL(@" where {0}='" + clsFollowupVisitPlanItem.strPlanNo.Replace("'", "''") + @"'", new object[] { "FOLLOWUP_VISIT_ITEMS.PLAN_NO"});
                    }
                    // The " and" condition relies on the where clause added just above it. A given
                    // item number narrows the update to one item of the plan.
                    if (clsFollowupVisitPlanItem.nPlanItemNo != (int?)null)
                    {
                        sql += IHDFormatSQL.FormatSQL(@" and {0}='" + (long?)clsFollowupVisitPlanItem.nPlanItemNo + @"'", new object[] { "FOLLOWUP_VISIT_ITEMS.PLAN_ITEM_NO" });
                    }
                }

                // UpdateSQL receives the finished statement, and its integer result is returned.
                iRet = clsDAO.UpdateSQL(sql);
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }
            return iRet;
        }

        /// <summary>
        /// 删除随访记划信息
        /// </summary>
        public int DeleteFollowupVisitPlanItem(string strPlanNO)
        {
            #region 强悍的重头开始
            int iRet = 0;
            try
            {
                // The HQL matches on the plan number inside the composite Id, so every item of
                // that plan is deleted.
                string strEntCls = "from {0} where {1}='{2}'";

                strEntCls = IHDFormatSQL.FormatSQL(strEntCls, new object[] { "FollowupVisitItems T1", "T1.Id.PlanNo", strPlanNO == null ? null : strPlanNO.Replace("'", "''") });
                // Whatever result the DAO's delete reports is returned unchanged.
                iRet = clsDAO.Del(strEntCls);
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }
            return iRet;
            #endregion
        }


    }
}
