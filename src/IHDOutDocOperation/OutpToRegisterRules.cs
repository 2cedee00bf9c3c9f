/*
 * Implements the rules for moving an outpatient from the doctor's station into registration: it
 * reads registration, price, prepayment, charge, insurance and clinic-type data, and it updates a
 * registration's status. Each public method first checks its required inputs through the injected
 * validator and throws CIHDDBInvalidParamExp when one is empty. It then builds an HQL string, with
 * string values passed through EscapeHql, and hands it to the injected DAO. Any exception from
 * that step is logged with AddLog and rethrown wrapped in CIHDDBException. Results come back
 * through ref parameters, while the return value is the row count reported by the DAO. SetValidate
 * must be called before any method except GetClinicTypeDict, because the others use the validator
 * first.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using IHDValidatenable = DataDeal;

namespace DataDeal.IHDOutDocOperation   //门诊转挂号业务规则层
{
    /// <summary>
    /// Inherits DATE_TIME_FORMAT, AddLog and the exception types from CIHDDBBase and receives its
    /// validator through IValidatenable.
    /// </summary>
    public class OutpToRegisterRules:CIHDDBBase,IHDValidatenable.IValidatenable<OutpToRegisterValidate>
    {
        /// <summary>
        /// Set once by the constructor and used by every query method to execute the HQL it builds.
        /// </summary>
        private OutpToRegisterDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate is called, and every parameter check goes through it.
        /// </summary>
        private OutpToRegisterValidate clsValidate;

        /// <summary>
        /// 类构造函数,保存注入的外部对象
        /// </summary>
        /// <param name="clsDAO"></param>
        public OutpToRegisterRules(OutpToRegisterDAO clsDAO)
        {
            // Only the DAO is injected here; the validator comes later through SetValidate.
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 转义查询语句中的字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeHql(string value)
        {
            // Doubles each single quote so a value cannot close the quoted HQL literal it is
            // placed in; for example O'Neil becomes O''Neil. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 设置验证主类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(OutpToRegisterValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 修改病人状态标志 
        /// </summary>
        /// <param name="strDoctor"></param>
        /// <param name="clsClinicMaster"></param>
        /// <returns></returns>
        public int UpdateClinicMasterState(string strDoctor, IHDClinicMaster clsClinicMaster)
        {
            // All three key parts are checked before the update, so that an empty key cannot reach
            // the where clause; these throws happen outside the try and are not logged.
            if (clsValidate.NullValueOfValidate(clsClinicMaster.strPatientID))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.strPatientID");

            if (clsValidate.NullValueOfValidate(clsClinicMaster.dtVisitDate))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.dtVisitDate");

            if (clsValidate.NullValueOfValidate(clsClinicMaster.nVisitNO))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.nVisitNO");


            int nRows = 0;
            try
            {
                string sql = "";
                // The doctor and the patient ID are escaped. The visit number is embedded as a
                // quoted number, and the visit date is formatted with DATE_TIME_FORMAT, which must
                // produce text in the layout of the TO_DATE pattern 'yyyy-MM-dd hh24:mi:ss'. The
                // status is set to the fixed value 3.
                sql = "update ClinicMaster t set t.RegistrationStatus = 3, t.Doctor= '" + EscapeHql(strDoctor) + "' where t.Id.PatientId = '" + EscapeHql(clsClinicMaster.strPatientID) + "' and t.Id.VisitNo ='" + clsClinicMaster.nVisitNO + "' and t.Id.VisitDate=TO_DATE('" + clsClinicMaster.dtVisitDate?.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                nRows = clsDAO.UpdateClinicMasterState(sql);
            }
            catch (Exception e)
            {
                // The original exception is logged before it is wrapped, so the wrapper thrown to
                // the caller does not hide the logged cause.
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRows;
        }

        /// <summary>
        /// 取得门诊挂号类别
        /// </summary>
        /// <param name="strClinicType"></param>
        /// <param name="clsClinicTypeDict"></param>
        /// <returns></returns>
        public int GetClinicPriceInfo(string strClinicType, ref IHDTBClinicTypeDict clsClinicTypeDict)
        {
            // The clinic type is the only filter, so an empty value is rejected before the query
            // is built.
            if (clsValidate.NullValueOfValidate(strClinicType))
                throw new CIHDDBInvalidParamExp("strClinicType");

            int rows = 0;

            try
            {
                String strHql = "from {0} where {1}='{2}'";
                // FormatSQL receives the arguments in placeholder order, for entity, column and
                // value, giving a query of the form: from ClinicTypeDict t where
                // t.ClinicType='value'.
                strHql = IHDFormatSQL.FormatSQL(strHql, "ClinicTypeDict t", "t.ClinicType", EscapeHql(strClinicType));

                rows = clsDAO.Load(strHql, ref clsClinicTypeDict);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return rows;
        }

        /// <summary>
        /// 取得病人挂号信息
        /// </summary>
        /// <param name="clsClinicMaster"></param>
        /// <param name="clsPatMasterIndex"></param>
        /// <param name="clsPatAndClinicMaster"></param>
        /// <returns></returns>
        public int GetClinicMasterState(IHDClinicMaster clsClinicMaster, IHDPatMasterIndex clsPatMasterIndex, ref IHDPatAndClinicMaster clsPatAndClinicMaster)
        {
            // The patient ID appears in both objects, and both are checked because the query takes
            // its filter values from clsClinicMaster while clsPatMasterIndex is only validated.
            if (clsValidate.NullValueOfValidate(clsClinicMaster.strPatientID))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.strPatientID");

            if (clsValidate.NullValueOfValidate(clsClinicMaster.dtVisitDate))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.dtVisitDate");

            if (clsValidate.NullValueOfValidate(clsClinicMaster.strVisitDept))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.strVisitDept");

            if (clsValidate.NullValueOfValidate(clsPatMasterIndex.strPatientID))
                throw new CIHDDBInvalidParamExp("clsPatMasterIndex.strPatientID");

            int rows = 0;
            try
            {
                // Joins the registration and the patient index on the patient ID, and matches the
                // visit date and department exactly. "ReturnedDate is null" leaves out
                // registrations that have been returned, so only active ones are loaded.
                string strHql = "select T1.Id.PatientId,T1.Name,T1.Sex,T1.Age,T1.Identity,T1.UnitInContract,T1.NamePhonetic,T1.Id.VisitDate,T2.BirthPlace,T2.DateOfBirth,T2.MailingAddress,T2.ZipCode,T2.PhoneNumberHome,T2.NamePhonetic,T2.ChargeType,T2.InpNo from ClinicMaster T1,PatMasterIndex T2 where T1.Id.PatientId=T2.PatientId and T1.Id.PatientId= '" + EscapeHql(clsClinicMaster.strPatientID) + "' and T1.Id.VisitDate=TO_DATE('" + clsClinicMaster.dtVisitDate?.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') and T1.VisitDept='" + EscapeHql(clsClinicMaster.strVisitDept) + "' and T1.ReturnedDate is null";

                rows = clsDAO.Load(strHql, ref clsPatAndClinicMaster);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return rows;
        }


        /// <summary>
        /// 最大门诊挂号顺序号
        /// </summary>
        /// <param name="strPatCode"></param>
        /// <param name="nMaxOutPatientCode"></param>
        /// <returns></returns>
        public int GetMaxOutPatientCode(string strPatCode, ref int nMaxOutPatientCode)
        {
            if (clsValidate.NullValueOfValidate(strPatCode))
                throw new CIHDDBInvalidParamExp("strPatCode");

            int rows = 0;
            try
            {
                string strHql = "Select max({0}) FROM {1} where {2} = '{3}'";
                // Selects the largest OutpId among this patient's ClinicMaster rows; the value
                // comes back through nMaxOutPatientCode.
                strHql = IHDFormatSQL.FormatSQL(strHql, "t.OutpId", "ClinicMaster t", "t.Id.PatientId", EscapeHql(strPatCode));
                rows = clsDAO.GetMaxOutPatientCode(strHql, ref nMaxOutPatientCode);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return rows;
        }
         
        /// <summary>
        /// 是否初次就诊
        /// </summary>
        /// <param name="strPatCode"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public int IsFirstSeeDoctor(string strPatCode, ref int nCount)
        {
            if (clsValidate.NullValueOfValidate(strPatCode))
                throw new CIHDDBInvalidParamExp("strPatCode");

            int rows = 0;
            try
            {
                string strHql = "Select count({0}) FROM {1} where {2} = '{3}' and {4} is not null";
                // Counts this patient's registrations whose PayWay is set. nCount receives that
                // count, and a count of 0 means no paid registration exists.
                strHql = IHDFormatSQL.FormatSQL(strHql, "t.Id.PatientId", "ClinicMaster t", "t.Id.PatientId", EscapeHql(strPatCode), "t.PayWay");
                rows = clsDAO.IsFirstSeeDoctor(strHql, ref nCount);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return rows;
        }
         
        /// <summary>
        /// 取得户籍信息  在职标志,在职人员
        /// </summary>
        /// <param name="strPatCode"></param>
        /// <param name="strPatCardStatus"></param>
        /// <param name="strPatCardRuncode"></param>
        /// <returns></returns>
        public int GetPatCardStatus(string strPatCode, ref string strPatCardStatus, ref string strPatCardRuncode)
        {
            if (clsValidate.NullValueOfValidate(strPatCode))
                throw new CIHDDBInvalidParamExp("strPatCode");

            int rows = 0;

            try
            {
                String strHql = " from {0} where {1}='{2}' ";
                // The leading and trailing spaces in the template do not affect the HQL. The DAO
                // fills both ref strings from the PatMasterIndex row it loads.
                strHql = IHDFormatSQL.FormatSQL(strHql, "PatMasterIndex T1", "T1.PatientId", EscapeHql(strPatCode));

                rows = clsDAO.Load(strHql, ref strPatCardStatus, ref strPatCardRuncode);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 获取累计预交金（总合）
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="dTotalPayment"></param>
        /// <returns></returns>
        public int GetOutpPrepayRcpt(String strPatientID, ref Double dTotalPayment)
        {

            if (clsValidate.NullValueOfValidate(strPatientID))
                throw new CIHDDBInvalidParamExp("strPatientID");

            int rows = 0;

            try
            {
                String strHql = " select Sum({0}) from {1} where {2}='{3}' and {4}<>'{5}'";
                // Sums the prepayment amounts for the patient, skipping rows whose TransactType
                // equals the literal marker for voided receipts.
                strHql = IHDFormatSQL.FormatSQL(strHql, "T1.Amount", "OutpPrepayRcpt T1", "T1.PatientId", EscapeHql(strPatientID), "T1.TransactType", "作废");

                rows = clsDAO.load(strHql, ref dTotalPayment);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 获取总费用
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="dTotalCharge"></param>
        /// <returns></returns>
        public int GetOutpBillCharge(String strPatientID, ref Double dTotalCharge)
        {

            if (clsValidate.NullValueOfValidate(strPatientID))
                throw new CIHDDBInvalidParamExp("strPatientID");

            int rows = 0;

            try
            {
                String strHql = " select Sum({0}) from {1},{2} where {3}={4} and {5}={6} and {7}='{8}' and {9} is null";
                // Joins order descriptions to bill items on visit date and visit number, keeps
                // this patient's rows, and sums only the charges whose RcptNo is null, which are
                // those not yet on a receipt.
                strHql = IHDFormatSQL.FormatSQL(strHql, "T2.Charges", "OutpOrderDesc T1", "OutpBillItems T2", "T1.Id.VisitDate", "T2.Id.VisitDate", "T1.Id.VisitNo", "T2.Id.VisitNo", "T1.PatientId", EscapeHql(strPatientID), "T1.RcptNo");

                rows = clsDAO.load(strHql, ref dTotalCharge);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 取得门诊会诊费用
        /// </summary>
        /// <param name="strClinicType"></param>
        /// <param name="dIndagationPrice"></param>
        /// <returns></returns>
        public int GetIndagationPrice(String strClinicType, ref Double dIndagationPrice)
        {
            if (clsValidate.NullValueOfValidate(strClinicType))
                throw new CIHDDBInvalidParamExp("strClinicType");

            int rows = 0;

            try
            {
                String strHql = " select {0} from {1} where {2}='{3}' ";
                // Reads the ClinicPrice column of the matching clinic type into dIndagationPrice.
                strHql = IHDFormatSQL.FormatSQL(strHql, "T1.ClinicPrice", "ClinicTypeDict T1", "T1.ClinicType", EscapeHql(strClinicType));

                rows = clsDAO.load(strHql, ref dIndagationPrice);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 获得门诊挂号费
        /// </summary>
        /// <param name="strChargeType"></param>
        /// <param name="dOutpatientPrice"></param>
        /// <returns></returns>
        public int GetOutpatientPrice(String strChargeType, ref Double dOutpatientPrice)
        {
            if (clsValidate.NullValueOfValidate(strChargeType))
                throw new CIHDDBInvalidParamExp("strChargeType");

            int rows = 0;

            try
            {
                String strHql = " select {0} from {1} where {2}='{3}' ";
                // Unlike the clinic-type lookups, this price is keyed by charge type in the
                // ClinicPrice entity.
                strHql = IHDFormatSQL.FormatSQL(strHql, "T1.Price", "ClinicPrice T1", "T1.ChargeType", EscapeHql(strChargeType));

                rows = clsDAO.load(strHql, ref dOutpatientPrice);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 获得特殊科室费
        /// </summary>
        /// <param name="strDeptCode"></param>
        /// <param name="strChargeType"></param>
        /// <param name="dSpecialDepthPrice"></param>
        /// <returns></returns>
        public int GetSpecialDepthPrice(String strDeptCode, String strChargeType, ref Double dSpecialDepthPrice)
        {
            // Both key parts are required, because DeptClinicPrice is looked up by the pair of
            // department code and charge type.
            if (clsValidate.NullValueOfValidate(strDeptCode))
                throw new CIHDDBInvalidParamExp("strDeptCode");

            if (clsValidate.NullValueOfValidate(strChargeType))
                throw new CIHDDBInvalidParamExp("strChargeType");

            int rows = 0;

            try
            {
                String strHql = " select {0} from {1} where {2}='{3}' and {4}='{5}' ";
                strHql = IHDFormatSQL.FormatSQL(strHql, "T1.Price", "DeptClinicPrice T1", "T1.Id.DeptCode", EscapeHql(strDeptCode), "T1.Id.ChargeType", EscapeHql(strChargeType));

                rows = clsDAO.load(strHql, ref dSpecialDepthPrice);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 获得军人或医保挂号费
        /// </summary>
        /// <param name="strClinicCode"></param>
        /// <param name="strChargeType"></param>
        /// <param name="dClinicPrice"></param>
        /// <param name="dChargePrice"></param>
        /// <returns></returns>
        public int GetArmyHealthCareReformPrice(String strClinicCode, String strChargeType, ref Double dClinicPrice, ref Double dChargePrice)
        {
            if (clsValidate.NullValueOfValidate(strClinicCode))
                throw new CIHDDBInvalidParamExp("strClinicCode");

            if (clsValidate.NullValueOfValidate(strChargeType))
                throw new CIHDDBInvalidParamExp("strChargeType");

            int rows = 0;

            try
            {
                String strHql = " from {0} where {1}='{2}' and {3}='{4}' ";
                // Loads the whole SpecialRegistPrice entity matched by clinic type and charge
                // type, and the DAO fills both ref prices from it.
                strHql = IHDFormatSQL.FormatSQL(strHql, "SpecialRegistPrice T1", "T1.Id.ClinicType", EscapeHql(strClinicCode), "T1.Id.ChargeType", EscapeHql(strChargeType));

                rows = clsDAO.load(strHql, ref dClinicPrice, ref dChargePrice);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 取得是否加开标志
        /// </summary>
        /// <param name="strClinicType"></param>
        /// <param name="chExtraCharge"></param>
        /// <returns></returns>
        public int GetExtraCharge(String strClinicType, ref char chExtraCharge)
        {
            if (clsValidate.NullValueOfValidate(strClinicType))
                throw new CIHDDBInvalidParamExp("strClinicType");

            int rows = 0;

            try
            {
                String strHql = " select {0} from {1} where {2}='{3}' ";
                // Reads only the AddfeeFlag column of the clinic type into a char.
                strHql = IHDFormatSQL.FormatSQL(strHql, "T1.AddfeeFlag", "ClinicTypeDict T1", "T1.ClinicType", EscapeHql(strClinicType));

                rows = clsDAO.load(strHql, ref chExtraCharge);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }


        /// <summary>
        /// 获得挂号类别信息
        /// </summary>
        /// <param name="strClinicType"></param>
        /// <param name="clsRegisterInfo"></param>
        /// <returns></returns>
        public int GetRegisterInfo(String strClinicType, ref IHDRegisterInfo clsRegisterInfo)
        {
            if (clsValidate.NullValueOfValidate(strClinicType))
                throw new CIHDDBInvalidParamExp("strClinicType");

            int rows = 0;

            try
            {
                String strHql = " from {0} where {1}='{2}' ";
                // Uses the same ClinicTypeDict filter as GetClinicPriceInfo, but maps the result
                // into IHDRegisterInfo through a different DAO method.
                strHql = IHDFormatSQL.FormatSQL(strHql, "ClinicTypeDict T1", "T1.ClinicType", EscapeHql(strClinicType));

                rows = clsDAO.GetRegisterInfo(strHql, ref clsRegisterInfo);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 根据科室代码获得该科室该天挂号情况
        /// </summary>
        /// <param name="strDeptCode"></param>
        /// <param name="clsClinicMasterList"></param>
        /// <returns></returns>
        public int GetClinicMasterInfoList(String strDeptCode, ref IHDClinicMasterList clsClinicMasterList)
        {
            if (clsValidate.NullValueOfValidate(strDeptCode))
                throw new CIHDDBInvalidParamExp("strDeptCode");

            int rows = 0;

            try
            {
                // DateTime.Today has a time of 00:00:00, so only registrations whose VisitDate is
                // stored at exactly midnight of the current day match. Returned registrations are
                // excluded.
                String strHql = " from ClinicMaster a where a.VisitDept='" + EscapeHql(strDeptCode) + "' and a.Id.VisitDate=to_date('" + DateTime.Today.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') and a.ReturnedDate is null";

                rows = clsDAO.Get(strHql, ref clsClinicMasterList);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

        /// <summary>
        /// 获得核保信息
        /// </summary>
        /// <param name="strPatCode"></param>
        /// <param name="clsInsuranceAccountsList"></param>
        /// <returns></returns>
        public int GetInsuranceInfoList(String strPatCode, ref IHDInsuranceAccountsList clsInsuranceAccountsList)
        {
            if (clsValidate.NullValueOfValidate(strPatCode))
                throw new CIHDDBInvalidParamExp("strPatCode");

            int rows = 0;

            try
            {
                // Loads every insurance account row for the patient into the list.
                string strHql = "from InsuranceAccounts t where t.PatientId='" + EscapeHql(strPatCode) + "'";
               
                rows = clsDAO.Get(strHql, ref clsInsuranceAccountsList);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }


        /// <summary>
        /// 获得挂号类别字典列表
        /// </summary>
        /// <param name="clsIHDTBClinicTypeDictList"></param>
        /// <returns></returns>
        public int GetClinicTypeDict(ref IHDTBClinicTypeDictList clsIHDTBClinicTypeDictList)
        {
            // No input is validated, so this method does not need SetValidate to have been called.
            int rows = 0;

            try
            {
                // Has no filter, so the list receives every ClinicTypeDict row.
                string strHql = "from  ClinicTypeDict t";

                rows = clsDAO.GetClinicTypeDict(strHql, ref clsIHDTBClinicTypeDictList);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return rows;
        }

    }
}
