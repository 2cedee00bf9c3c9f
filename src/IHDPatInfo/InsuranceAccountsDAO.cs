/*
 * Reads medical insurance account data through the NHibernate session held by BaseDAO,
 * implementing IInsuranceAccounts for the InsuranceAccounts entity. One method fetches a single
 * account number as a scalar. The other runs caller-supplied HQL and copies every returned
 * InsuranceAccounts row, field by field through DataTransactionMethod converters, into
 * InsuranceAccount objects. It clears the caller's list before adding them and reports the
 * resulting count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 医保账户信息的数据访问类
    /// </summary>
    public class InsuranceAccountsDAO : BaseDAO, IInsuranceAccounts<InsuranceAccounts>
    {
        #region Contructor

        /// <summary>
        /// InsuranceAccountsDAO构造函数
        /// </summary>
        /// <param name="_ISession">NHibernate.ISession：NHibernate数据库管理Session</param>
        public InsuranceAccountsDAO(ISession _ISession) : base(_ISession) { }

        #endregion

        #region IInsuranceAccounts 成员

        /// <summary>
        /// 获得医保账户编号
        /// </summary>
        /// <param name="strHql">Hql 语句</param>
        /// <returns>成功为1，失败为0</returns>
        public int GetInsuranceNo(string strHql, ref string strInsuranceNo)
        {
            int ret = 0;
            // SetMaxResults(1) keeps UniqueResult from seeing more than one row, so a query that
            // matches several accounts yields the first one instead of throwing.
            object o = session.CreateQuery(strHql).SetMaxResults(1).UniqueResult();
            string strNo = DataTransactionMethod.TakeUniqueResultTransfer<string>(o);
            // A null result means no account number was found: 0 is returned and the caller's
            // string keeps its previous value.
            if (strNo != null)
            {
                ret = 1;
                // The out value is written only on success, together with a return value of 1.
                strInsuranceNo = Convert.ToString(strNo);
            }
            else
            {
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// 根据医保编号和医保状态（可选）获得医保账户信息
        /// </summary>
        /// <param name="strHql">Hql 语句</param>
        /// <param name="clsListInsuranceAccount">医保账户信息列表</param>
        /// <returns>医保信息列表的长度，获得失败返回0</returns>
        public int GetInsuranceAccount(string strHql, ref InsuranceAccountList clsListInsuranceAccount)
        {
            int nCount = 0;
            // The list is cleared first, so the count returned reflects only this query's rows,
            // unlike the ADT log methods that append.
            clsListInsuranceAccount.Clear();
            IList list = session.CreateQuery(strHql).List();
            // When the query returns no rows, the loop does not run and 0 is returned.
            if (list != null)
            {
                // The foreach casts each row to InsuranceAccounts, so the HQL must select whole
                // entities; a row of any other type throws InvalidCastException.
                foreach (InsuranceAccounts info in list)
                {

                    InsuranceAccount clsInsuranceAccount = new InsuranceAccount();
                    // Each column goes through a converter matching its target type, which lets
                    // nullable database values become plain string, DateTime, int or double
                    // fields.
                    clsInsuranceAccount.strInsuranceNO = DataTransactionMethod.GetStrValue(info.InsuranceNo);
                    clsInsuranceAccount.strPatientID = DataTransactionMethod.GetStrValue(info.PatientId);
                    clsInsuranceAccount.strName = DataTransactionMethod.GetStrValue(info.Name);
                    clsInsuranceAccount.strNamePhonetic = DataTransactionMethod.GetStrValue(info.NamePhonetic);
                    clsInsuranceAccount.strSex = DataTransactionMethod.GetStrValue(info.Sex);
                    // Birth date and work start date are copied as separate values; the
                    // working-years figure below comes from its own column and is not computed
                    // from them.
                    clsInsuranceAccount.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(info.DateOfBirth);
                    clsInsuranceAccount.dtStartDateOfWork = DataTransactionMethod.GetDateTimeValue(info.StartDateOfWork);
                    clsInsuranceAccount.nWorkingYears = DataTransactionMethod.GetIntValue(info.WorkingYears);
                    // Salary and the account amounts that follow are held as double, not decimal.
                    clsInsuranceAccount.dSalary = DataTransactionMethod.GetDoubleValue(info.Salary);
                    clsInsuranceAccount.strUnit = DataTransactionMethod.GetStrValue(info.Unit);
                    clsInsuranceAccount.strIdentityClass = DataTransactionMethod.GetStrValue(info.IdentityClass);
                    clsInsuranceAccount.strInsuranceType = DataTransactionMethod.GetStrValue(info.InsuranceType);
                    clsInsuranceAccount.dAccountRatedAmount = DataTransactionMethod.GetDoubleValue(info.AccountRatedAmount);
                    clsInsuranceAccount.dPaymentBeginningLine = DataTransactionMethod.GetDoubleValue(info.PaymentBeginningLine);
                    clsInsuranceAccount.dAccountInitialAmount = DataTransactionMethod.GetDoubleValue(info.AccountInitialAmount);
                    clsInsuranceAccount.dAccountBalance = DataTransactionMethod.GetDoubleValue(info.AccountBalance);
                    clsInsuranceAccount.dAccountReservedAmount = DataTransactionMethod.GetDoubleValue(info.AccountReservedAmount);
                    // Up to two related insurance numbers are kept, each paired with its own
                    // relationship field.
                    clsInsuranceAccount.strRelatedInsuranceNO1 = DataTransactionMethod.GetStrValue(info.RelatedInsuranceNo1);
                    clsInsuranceAccount.strRelationship1 = DataTransactionMethod.GetStrValue(info.Relationship1);
                    clsInsuranceAccount.strRelatedInsuranceNO2 = DataTransactionMethod.GetStrValue(info.RelatedInsuranceNo2);
                    clsInsuranceAccount.strRelationship2 = DataTransactionMethod.GetStrValue(info.Relationship2);
                    clsInsuranceAccount.dtCreateDate = DataTransactionMethod.GetDateTimeValue(info.CreateDate);
                    clsInsuranceAccount.dtExpirationDate = DataTransactionMethod.GetDateTimeValue(info.ExpirationDate);
                    clsInsuranceAccount.dtLastDepositDate = DataTransactionMethod.GetDateTimeValue(info.LastDepositDate);
                    // The account status is held as an int, and the cancel date and cause are
                    // copied next to it as they are stored.
                    clsInsuranceAccount.nAccountStatus = DataTransactionMethod.GetIntValue(info.AccountStatus);
                    clsInsuranceAccount.dtCancelDate = DataTransactionMethod.GetDateTimeValue(info.CancelDate);
                    clsInsuranceAccount.strCancelCause = DataTransactionMethod.GetStrValue(info.CancelCause);
                    // The last update time and operator come from the row unchanged; nothing is
                    // stamped here.
                    clsInsuranceAccount.dtUpdateDateTime = DataTransactionMethod.GetDateTimeValue(info.UpdateDateTime);
                    clsInsuranceAccount.strOperator = DataTransactionMethod.GetStrValue(info.Operator);
                    clsInsuranceAccount.strNation = DataTransactionMethod.GetStrValue(info.Nation);
                    clsInsuranceAccount.strMaritalStatus = DataTransactionMethod.GetStrValue(info.MaritalStatus);
                    // The ID number field is copied as a plain string.
                    clsInsuranceAccount.strIDNO = DataTransactionMethod.GetStrValue(info.IdNo);
                    // The designated clinic and hospital are copied as stored strings.
                    clsInsuranceAccount.strDesignatedPoliclinic = DataTransactionMethod.GetStrValue(info.DesignatedPoliclinic);
                    clsInsuranceAccount.strDesignatedHospital = DataTransactionMethod.GetStrValue(info.DesignatedHospital);
                    clsInsuranceAccount.nWorkingStatus = DataTransactionMethod.GetIntValue(info.WorkingStatus);
                    clsInsuranceAccount.strFundType = DataTransactionMethod.GetStrValue(info.FundType);
                    clsInsuranceAccount.strSubsidyType = DataTransactionMethod.GetStrValue(info.SubsidyType);
                    // Account type, staff number and settle date are the last columns copied
                    // before the object is added.
                    clsInsuranceAccount.nAccountType = DataTransactionMethod.GetIntValue(info.AccountType);
                    clsInsuranceAccount.nStaffNum = DataTransactionMethod.GetIntValue(info.StaffNum);
                    clsInsuranceAccount.dtSettleDate = DataTransactionMethod.GetDateTimeValue(info.SettleDate);

                    clsListInsuranceAccount.Add(clsInsuranceAccount);
                }

                // Count is taken after the loop, so it equals the number of rows the query
                // returned.
                nCount = clsListInsuranceAccount.Count;
            }

            return nCount;

        }

        #endregion
    }
}
