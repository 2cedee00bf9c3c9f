/*
 * Applies the business steps for lab check items on an application form. Each public method
 * validates its input with ApplyCheckItemValidate, maps between the IHDPatBloodTest data-model
 * objects and the stored ApplyCheckItem entity, and calls ApplyCheckItemDAO to query, insert,
 * merge, update or delete. ApplyCheckItem rows are keyed by the application number together with
 * the check name. A failed validation throws a plain Exception carrying the validator's message,
 * while DAO failures are logged and rethrown wrapped in CIHDDBException. SetValidate must be
 * called after construction and before any other method, because every method starts by calling
 * the validator.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.IHDBloodTreat
{
    /// <summary>
    /// 申请单检验项目 规则类
    /// </summary>
    public class ApplyCheckItemRules : CIHDDBBase
    {
        /// <summary>
        /// Data access object supplied at construction; every query and write in this class goes
        /// through it.
        /// </summary>
        private ApplyCheckItemDAO clsApplyCheckItemDAO;
        /// <summary>
        /// Stays null until SetValidate is called, and each public method calls it first.
        /// </summary>
        private ApplyCheckItemValidate clsApplyCheckItemValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="clsDAO">申请单检验项目数据访问对象类</param>
        public ApplyCheckItemRules(ApplyCheckItemDAO clsDAO)
        {
            this.clsApplyCheckItemDAO = clsDAO;
        }

        /// <summary>
        /// 设置申请单检验项目数据验证类
        /// </summary>
        /// <param name="clsValidate">申请单检验项目数据验证类</param>
        public void SetValidate(ApplyCheckItemValidate clsValidate)
        {
            this.clsApplyCheckItemValidate = clsValidate;
        }

        /// <summary>
        /// 根据查询条件,返回查询结果的检验项目信息
        /// </summary>
        /// <param name="clsBloodTestQry">检验项信息查询结果列表实体类</param>
        /// <param name="clsListBloodTest">检验项信息列表实体类</param>
        /// <returns>int类型,返回查询结果的记录数</returns>
        public int GetPatBloodTestAllList(IHDBloodTestQry clsBloodTestQry, ref IHDPatBloodTestList clsListBloodTest)
        {
            // Stays 0 unless the DAO call runs; the DAO's result is returned unchanged as the row
            // count.
            int iReturnValue = 0;
            string strTip = string.Empty;  //错误提示信息

            // Validation runs outside the try block, so a failed check is neither logged nor
            // wrapped in CIHDDBException.
            if (this.clsApplyCheckItemValidate.CompleteOfValidate(clsBloodTestQry, ref strTip))
            {
                // The always-true 1 = 1 lets each optional filter below be appended starting with
                // " and", whichever filters are present; with no filters the query matches every
                // row.
                string hql = "from ApplyCheckItem a where 1 = 1";
                if (clsBloodTestQry.strPatientID != null && clsBloodTestQry.strPatientID != string.Empty)
                {
                    hql = hql + IHDFormatSQL.FormatSQL(" and {0} = {1}", "a.PatientId", clsBloodTestQry.strPatientID);
                }
                if (clsBloodTestQry.strApplyNum != null && clsBloodTestQry.strApplyNum != string.Empty)
                {
                    hql = hql + IHDFormatSQL.FormatSQL(" and {0} = {1}", "a.Id.ApplyNum", clsBloodTestQry.strApplyNum);
                }
                //根据申请单号倒序
                hql = hql + IHDFormatSQL.FormatSQL(" order by {0} desc", "a.Id.ApplyNum");

                // A null target list is replaced with a new one so the DAO always gets an instance
                // to fill; the caller sees the new list through ref.
                if (clsListBloodTest == null)
                {
                    clsListBloodTest = new IHDPatBloodTestList();
                }

                try
                {
                    iReturnValue = this.clsApplyCheckItemDAO.GetPatBloodTestAllList(hql, ref clsListBloodTest);
                }
                catch (Exception ex)
                {
                    // The exception is logged before it is wrapped, so the original error is
                    // recorded even if the caller discards the wrapper.
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strTip);
            }
            return iReturnValue;
        }

        /// <summary>
        /// 插入检验项目信息
        /// </summary>
        /// <param name="clsPatBloodTest">检验项目信息实体类</param>
        /// <returns>int 类型,插入数据库的记录数</returns>
        public int InsertPatBloodTest(IHDPatBloodTest clsPatBloodTest)
        {
            string strTip = string.Empty;  //错误提示信息

            if (this.clsApplyCheckItemValidate.CompleteOfValidate(clsPatBloodTest, ref strTip))
            {
                // ApplyNum and CheckName go into the composite key, while CheckResult and
                // PatientId are plain columns.
                ApplyCheckItem clsApplyCheckItem = new ApplyCheckItem();
                clsApplyCheckItem.Id = new ApplyCheckItemId();
                clsApplyCheckItem.Id.ApplyNum = clsPatBloodTest.strApplyNum;
                clsApplyCheckItem.Id.CheckName = clsPatBloodTest.strCheckName;
                clsApplyCheckItem.CheckResult = clsPatBloodTest.strCheckResult;
                clsApplyCheckItem.PatientId = clsPatBloodTest.strPatientID;

                try
                {
                    this.clsApplyCheckItemDAO.InsertPatBloodTest(clsApplyCheckItem);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strTip);
            }
            // Returns 1 after the insert call completes; a failure leaves through one of the
            // exceptions above, never as a return value.
            return 1;
        }

        /// <summary>
        /// 合并检验项目信息
        /// </summary>
        /// <param name="clsPatBloodTest">检验项目信息实体类</param>
        /// <returns>int 类型,合并数据库的记录数</returns>
        public int MergePatBloodTest(IHDPatBloodTest clsPatBloodTest)
        {
            string strTip = string.Empty;  //错误提示信息

            if (this.clsApplyCheckItemValidate.CompleteOfValidate(clsPatBloodTest, ref strTip))
            {
                try
                {
                    // Unlike InsertPatBloodTest, the entity is built inside the try, so a failure
                    // while mapping is also logged and wrapped.
                    ApplyCheckItem clsApplyCheckItem = new ApplyCheckItem();
                    clsApplyCheckItem.Id = new ApplyCheckItemId();
                    clsApplyCheckItem.Id.ApplyNum = clsPatBloodTest.strApplyNum;
                    clsApplyCheckItem.Id.CheckName = clsPatBloodTest.strCheckName;
                    clsApplyCheckItem.CheckResult = clsPatBloodTest.strCheckResult;
                    clsApplyCheckItem.PatientId = clsPatBloodTest.strPatientID;

                    // Hands the entity to the DAO's Merge instead of its insert method, with the
                    // same ApplyNum and CheckName key.
                    this.clsApplyCheckItemDAO.Merge(clsApplyCheckItem);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strTip);
            }
            return 1;
        }

        /// <summary>
        /// 更新检验项目信息
        /// </summary>
        /// <param name="clsPatBloodTest">检验项目信息实体类</param>
        /// <returns>int 类型,更新数据库的记录数</returns>
        public int UpdatePatBloodTest(IHDPatBloodTest clsPatBloodTest)
        {
            string strTip = string.Empty;  //错误提示信息

            if (this.clsApplyCheckItemValidate.CompleteOfValidate(clsPatBloodTest, ref strTip))
            {
                try
                {
                    // Looks the row up by its composite key. Both values pass through
                    // EscapeHqlValue, so a quote inside them stays inside the literal: A'1 becomes
                    // A''1.
                    string hql = "from ApplyCheckItem a where a.Id.ApplyNum='" + EscapeHqlValue(clsPatBloodTest.strApplyNum) + "' and a.Id.CheckName='" + EscapeHqlValue(clsPatBloodTest.strCheckName) + "'";
                    ApplyCheckItem clsApplyCheckItem = this.clsApplyCheckItemDAO.Load(hql);

                    // When no row matches the key, nothing is written and no exception is raised.
                    if (clsApplyCheckItem != null)
                    {
                        // Only CheckResult and PatientId are copied; the key fields keep the
                        // values found by the lookup.
                        clsApplyCheckItem.CheckResult = clsPatBloodTest.strCheckResult;
                        clsApplyCheckItem.PatientId = clsPatBloodTest.strPatientID;
                        this.clsApplyCheckItemDAO.Update(clsApplyCheckItem);
                    }
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strTip);
            }
            return 1;
        }

        /// <summary>
        /// 删除检验项目信息
        /// </summary>
        /// <param name="strApplyNum">检验项目申请号</param>
        /// <returns>int 类型, 删除数据库的记录数</returns>
        public int DeletePatBloodTest(string strApplyNum)
        {
            string strTip = string.Empty;  //错误提示信息
            int iReturnValue = 0;

            // Here the application number itself is validated, through the string overload of
            // CompleteOfValidate.
            if (this.clsApplyCheckItemValidate.CompleteOfValidate(strApplyNum, ref strTip))
            {
                string hql = "from ApplyCheckItem a where a.Id.ApplyNum = '" + EscapeHqlValue(strApplyNum) + "'";

                try
                {
                    // Loads every check item under the application number and deletes them one at
                    // a time, counting each delete. If none match, nothing is deleted and 0 is
                    // returned.
                    List<ApplyCheckItem> clsListApplyCheckItem = this.clsApplyCheckItemDAO.LoadList(hql);

                    if (clsListApplyCheckItem != null && clsListApplyCheckItem.Count > 0)
                    {
                        foreach (ApplyCheckItem clsApplyCheckItem in clsListApplyCheckItem)
                        {
                            this.clsApplyCheckItemDAO.Delete(clsApplyCheckItem);
                            iReturnValue += 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strTip);
            }
            return iReturnValue;

        }    

        /// <summary>
        /// 转义查询字符串中的单引号
        /// </summary>
        /// <param name="strValue">查询值</param>
        /// <returns>转义后的查询值</returns>
        private static string EscapeHqlValue(string strValue)
        {
            // Doubles each single quote so the value stays one quoted HQL literal, for example
            // O'Neil becomes O''Neil. A null value stays null, and string concatenation then turns
            // it into the empty literal ''.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
