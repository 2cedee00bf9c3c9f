/*
 * Adds, updates and deletes waiting-for-bed patient rows through the WaitBedPatsDAO given to the
 * constructor. Each public method first runs the validator set through SetValidate, so that call
 * must come first. Insert copies the request onto a new ModelMapping.WaitBedPats, picks a wait
 * number with a SQL query and stores the row. Update and delete first fetch an existing row using
 * a where clause built from the wait number and patient ID. Validation failures are thrown as a
 * plain Exception; DAO failures are logged and rethrown as CIHDDBException.
 */
using System;
using ModelMapping;


namespace DataDeal.IHDADT
{
    /// <summary>
    /// 待床病人规则类
    /// </summary>
    public class WaitBedPatsRulse : CIHDDBBase
    {
        /// <summary>
        /// 待床病人数据操作
        /// </summary>
        private WaitBedPatsDAO clsWaitBedPatsDAO;

        /// <summary>
        /// 待床病人验证
        /// </summary>
        private WaitBedPatsValidate clsWaitBedPatsValidate;

        #region     构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="clsDAO"></param>
        public WaitBedPatsRulse(WaitBedPatsDAO clsDAO)
        {
            // Only the DAO is taken here; every public method also needs the validator supplied
            // afterwards through SetValidate.
            this.clsWaitBedPatsDAO = clsDAO;

        }
        #endregion      构造函数

        #region     公有方法
        /// <summary>
        /// 设置待床病人验证
        /// </summary>
        /// <param name="clsValidate"></param>
        public void SetValidate(WaitBedPatsValidate clsValidate)
        {
            this.clsWaitBedPatsValidate = clsValidate;
        }
        #endregion      公有方法
        #region     公有方法
        /// <summary>
        /// 增加待床病人
        /// </summary>
        /// <param name="clsIHDWaitBedPats"></param>
        /// <param name="nWaitNo"></param>
        /// <returns></returns>
        public int InsertWaitBedPats(EMRS.DataModel.IHDWaitBedPats clsIHDWaitBedPats, ref int nWaitNo)
        {
            string strError = string.Empty;
            // Validation is outside the try, so a failed check is thrown with strError as its
            // message and is not logged.
            if (clsWaitBedPatsValidate.CompleteOfValidate(clsIHDWaitBedPats, ref strError))
            {
                // Request fields are copied one for one onto the mapping model; WaitNo is left for
                // the number computed below.
                ModelMapping.WaitBedPats clsModelWaitBefPats = new ModelMapping.WaitBedPats();

                clsModelWaitBefPats.BirthPlace = clsIHDWaitBedPats.strBirthPlace;

                clsModelWaitBefPats.ChargeType = clsIHDWaitBedPats.strChargeType;

                clsModelWaitBefPats.ClinicDiagnosis = clsIHDWaitBedPats.strClinicalDiagnosis;

                clsModelWaitBefPats.ConsultingDoctor = clsIHDWaitBedPats.strConsultDoctor;

                clsModelWaitBefPats.ContactPerson = clsIHDWaitBedPats.strContactPerson;

                clsModelWaitBefPats.DateOfBirth = clsIHDWaitBedPats.dtDateOfBirth;

                clsModelWaitBefPats.DeptWaitingFor = clsIHDWaitBedPats.strDeptWaitFor;

                clsModelWaitBefPats.Identity = clsIHDWaitBedPats.strIdentity;

                clsModelWaitBefPats.LastNotingDate = clsIHDWaitBedPats.dtLastNotingDate;
                clsModelWaitBefPats.MailingAddress = clsIHDWaitBedPats.strMailingAddress;

                clsModelWaitBefPats.Name = clsIHDWaitBedPats.strName;

                clsModelWaitBefPats.NamePhonetic = clsIHDWaitBedPats.strNamePhonetic;

                // nNotifyTimes is cast to the model's nullable decimal, so a null count stays
                // null.
                clsModelWaitBefPats.NotifyTimes = (decimal?)clsIHDWaitBedPats.nNotifyTimes;

                // The admission-condition enum is cast to its char value and turned into the
                // model's string by DataTransactionMethod.GetStrValue.
                clsModelWaitBefPats.PatientCondition = DataTransactionMethod.GetStrValue((char?)clsIHDWaitBedPats.ePatAdmCondition);

                clsModelWaitBefPats.PatientId = clsIHDWaitBedPats.strPatientID;

                clsModelWaitBefPats.PhoneNumber = clsIHDWaitBedPats.strContactPhone;

                clsModelWaitBefPats.RegisteringDate = clsIHDWaitBedPats.dtRegisterDate;

                clsModelWaitBefPats.Sex = clsIHDWaitBedPats.strSex;


                clsModelWaitBefPats.ZipCode = clsIHDWaitBedPats.strZipCode;

                // If no row holds wait number 1, the result is 1. Otherwise it takes a row b whose
                // b.wait_no + 1 is unused and returns that number. With rows 1, 2, 3 only row 3
                // qualifies, giving 4; with rows 2, 3 there is no 1, giving 1. rownum <= 1 keeps a
                // single row.
                string strSql = "SELECT (CASE WHEN EXISTS(SELECT 'X' FROM WAIT_BED_PATS a WHERE a.wait_no = 1) THEN b.wait_no + 1 ELSE 1 END) as wait_no "
                    + "FROM  WAIT_BED_PATS b  WHERE NOT EXISTS(SELECT * FROM WAIT_BED_PATS c WHERE c.wait_no - 1 = b.wait_no) and rownum <= 1";

                try
                {
                    // The number is returned to the caller through nWaitNo and set on the model
                    // before the insert.
                    nWaitNo = clsWaitBedPatsDAO.getWaitNum(strSql);

                    clsModelWaitBefPats.WaitNo = nWaitNo;
                    clsWaitBedPatsDAO.InsertWaitBedPats(clsModelWaitBefPats);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strError);
            }
            // On success this is always 1; every failure leaves by exception.
            return 1;
        }

        /// <summary>
        /// 更新待床病人信息
        /// </summary>
        /// <param name="clsIHDWaitBedPats"></param>
        /// <returns></returns>
        public int UpdateWaitBedPats(EMRS.DataModel.IHDWaitBedPats clsIHDWaitBedPats)
        {
            string strError = string.Empty;

            if (clsWaitBedPatsValidate.CompleteOfValidate(clsIHDWaitBedPats, ref strError))
            {
                // "where 1=1" lets each optional condition be appended with a leading "and". Names
                // use the path form WaitBedPats a and a.WaitNo rather than the WAIT_BED_PATS table
                // name from the insert query.
                string strTemp = "from {0} where 1=1";

                strTemp = IHDFormatSQL.FormatSQL(strTemp, "WaitBedPats a");

                // A null nWaitNo adds no wait-number filter; with both filters absent the clause
                // has no conditions at all.
                if (clsIHDWaitBedPats.nWaitNo != null)
                {
                    strTemp += IHDFormatSQL.FormatSQL(" and {0}=" + clsIHDWaitBedPats.nWaitNo, "a.WaitNo");
                }

                // The patient ID is quoted after EscapeSqlValue doubles its single quotes.
                if (clsIHDWaitBedPats.strPatientID != null && clsIHDWaitBedPats.strPatientID != string.Empty)
                {
                    strTemp += IHDFormatSQL.FormatSQL(" and {0}=", "a.PatientId") + "'" + EscapeSqlValue(clsIHDWaitBedPats.strPatientID) + "'";
                }

                try
                {
                    // A null result is handled below as no matching row.
                    ModelMapping.WaitBedPats clsModelWaitBefPats = clsWaitBedPatsDAO.GetWaitBedPats(strTemp);

                    if (clsModelWaitBefPats != null)
                    {
                        // Every field is overwritten from the request, so a field left null in the
                        // request is written as null.
                        clsModelWaitBefPats.BirthPlace = clsIHDWaitBedPats.strBirthPlace;

                        clsModelWaitBefPats.ChargeType = clsIHDWaitBedPats.strChargeType;

                        clsModelWaitBefPats.ClinicDiagnosis = clsIHDWaitBedPats.strClinicalDiagnosis;

                        clsModelWaitBefPats.ConsultingDoctor = clsIHDWaitBedPats.strConsultDoctor;

                        clsModelWaitBefPats.ContactPerson = clsIHDWaitBedPats.strContactPerson;

                        clsModelWaitBefPats.DateOfBirth = clsIHDWaitBedPats.dtDateOfBirth;

                        clsModelWaitBefPats.DeptWaitingFor = clsIHDWaitBedPats.strDeptWaitFor;

                        clsModelWaitBefPats.Identity = clsIHDWaitBedPats.strIdentity;

                        clsModelWaitBefPats.LastNotingDate = clsIHDWaitBedPats.dtLastNotingDate;
                        clsModelWaitBefPats.MailingAddress = clsIHDWaitBedPats.strMailingAddress;

                        clsModelWaitBefPats.Name = clsIHDWaitBedPats.strName;

                        clsModelWaitBefPats.NamePhonetic = clsIHDWaitBedPats.strNamePhonetic;

                        clsModelWaitBefPats.NotifyTimes = (decimal?)clsIHDWaitBedPats.nNotifyTimes;

                        clsModelWaitBefPats.PatientCondition = DataTransactionMethod.GetStrValue((char?)clsIHDWaitBedPats.ePatAdmCondition);

                        clsModelWaitBefPats.PatientId = clsIHDWaitBedPats.strPatientID;

                        clsModelWaitBefPats.PhoneNumber = clsIHDWaitBedPats.strContactPhone;

                        clsModelWaitBefPats.RegisteringDate = clsIHDWaitBedPats.dtRegisterDate;

                        clsModelWaitBefPats.Sex = clsIHDWaitBedPats.strSex;

                        // A request that names the patient only keeps the row's wait number.
                        clsModelWaitBefPats.WaitNo = clsIHDWaitBedPats.nWaitNo ?? clsModelWaitBefPats.WaitNo;

                        clsModelWaitBefPats.ZipCode = clsIHDWaitBedPats.strZipCode;

                        // The changed model, now carrying the request's values, is passed to the
                        // DAO for the update.
                        clsWaitBedPatsDAO.UpdateWaitBedPats(clsModelWaitBefPats);

                    }
                    else
                    {
                        // No matching row returns 0 without throwing; the 1 below means a row was
                        // updated.
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strError);
            }
            return 1;
        }

        /// <summary>
        /// 删除待床病人
        /// </summary>
        /// <param name="clsWaitBedPatsDelQry"></param>
        /// <returns></returns>
        public int DeleteWaitBedPats(EMRS.DataModel.IHDWaitBedPatsDeleteQry clsWaitBedPatsDelQry)
        {
            string strError = string.Empty;
            if (clsWaitBedPatsValidate.CompleteOfValidate(clsWaitBedPatsDelQry, ref strError))
            {
                // The where clause is built as in UpdateWaitBedPats, from the delete query's wait
                // number and patient ID.
                string strTemp = "from {0} where 1=1";

                strTemp = IHDFormatSQL.FormatSQL(strTemp, "WaitBedPats a");

                if (clsWaitBedPatsDelQry.nWaitNo != null)
                {
                    strTemp += IHDFormatSQL.FormatSQL(" and {0}=" + clsWaitBedPatsDelQry.nWaitNo, "a.WaitNo");
                }

                if (clsWaitBedPatsDelQry.strPatientId != null && clsWaitBedPatsDelQry.strPatientId != string.Empty)
                {
                    strTemp += IHDFormatSQL.FormatSQL(" and {0}=", "a.PatientId") + "'" + EscapeSqlValue(clsWaitBedPatsDelQry.strPatientId) + "'";
                }

                try
                {
                    // The fetched model is passed straight to the DAO's delete.
                    ModelMapping.WaitBedPats clsModelWaitBefPats = clsWaitBedPatsDAO.GetWaitBedPats(strTemp);

                    clsWaitBedPatsDAO.DeleteWaitBedPats(clsModelWaitBefPats);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strError);
            }
            // Returns 1 once the DAO calls finish without an exception.
            return 1;
        }
        #endregion      公有方法

        #region     私有方法
        /// <summary>
        /// 转义查询语句中字符串值的单引号
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Null is handed back unchanged; otherwise each single quote is doubled, so ab'c
            // becomes ab''c.
            if (strValue == null)
                return strValue;

            return strValue.Replace("'", "''");
        }
        #endregion      私有方法
    }
}
