/*
 * Reads and writes numbered settings, held as text, through an ISystemPolicyDAO. Each getter goes
 * to GetPolicyValue, which loads the rows whose policyid matches and takes the first row's value;
 * GetBool, GetInt, GetEnumList or Enum.Parse then turns that text into the caller's type. Each
 * setter goes to SetPolicyValue, which turns the value into text and asks the DAO to update the
 * row with that id. DAO failures are logged and rethrown as CIHDDBException, while a stored value
 * that does not convert escapes as the conversion's own exception.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDSystemPolicy
{
    /// <summary>
    /// 系统策略的规则类：读写 SYSTEM_POLICY 中各策略的值。
    /// 策略号依设置方法的次序：1 保密病历数据过滤，2 医生科室，3 护士病区，4 非配置策略，5 暂存验证模式，
    /// 6 电脑验证方式，7 电脑验证策略，8 检索最大记录数，9 提交转抄归档天数，10 界面实时刷新时间，
    /// 11 病历用户执业过滤，12 激活模块提醒间隔，13 激活模块保存间隔，14 线程提示时间，15 自动更新级别，
    /// 16 检查软件配置警告弹出次数。
    /// 读取方法在策略存在且有值时返回1，否则返回0且不改传入的值；设置方法返回1表示已改写该策略。
    /// </summary>
    public class SystemPolicyRule : CIHDDBBase, ISystemPolicyRule
    {
        /// <summary>
        /// These are the ids passed as the policyid filter. A getter and its setter must use the
        /// same constant, otherwise one reads a row the other never writes.
        /// </summary>
        private const int SECRET_DATA_FILTER = 1;
        private const int DOCTOR_DEPT = 2;
        private const int NURSE_WARD = 3;
        private const int OTHER_PLACE_TREAT = 4;
        private const int SAVE_MARK = 5;
        private const int COMPUTER_VALIDATE_MODE = 6;
        private const int COMPUTER_POSITION_RESTRICT = 7;
        private const int MAX_SEARCH_RECORDS = 8;
        private const int AUTO_COMMIT_STUDY_MR_DAYS = 9;
        private const int AUTO_COMMIT_DEAD_MR_DAYS = 10;
        private const int USER_VALID_MODE = 11;
        private const int ACT_TEMP_INTERVAL = 12;
        private const int ACT_BACKUP_INTERVAL = 13;
        private const int THREAD_SLEEP_TIME = 14;
        private const int SYSTEM_UPDATE_LEVEL = 15;
        private const int EXAM_BILLING = 16;

        private ISystemPolicyDAO _dao = null;

        private ISystemPolicyValidater _validater = null;

        public SystemPolicyRule(IDAO<SystemPolicy> dao)
        {
            // The 'as' cast gives null for a DAO that does not implement ISystemPolicyDAO. Each
            // later read or write then fails inside the try and surfaces as CIHDDBException.
            _dao = dao as ISystemPolicyDAO;
        }

        public SystemPolicyRule(IDAO<SystemPolicy> dao, ISystemPolicyValidater validater)
            : this(dao)
        {
            _validater = validater;
        }

        public void SetValidate(ISystemPolicyValidater validateClass)
        {
            _validater = validateClass;
        }

        #region 读取策略

        public int GetDoctorDeptSwitch(ref bool bEnabled)
        {
            return GetBool(DOCTOR_DEPT, ref bEnabled);
        }

        public int GetNurseWardSwitch(ref bool bEnabled)
        {
            return GetBool(NURSE_WARD, ref bEnabled);
        }

        public int GetOtherPlaceTreatSwitch(ref bool bEnabled)
        {
            return GetBool(OTHER_PLACE_TREAT, ref bEnabled);
        }

        public int GetSaveMarkSwitch(ref IHDEnumSaveMarkModeList clsSaveMarkList)
        {
            // The list is filled in place, so it must exist beforehand; the ref is never
            // reassigned.
            if (clsSaveMarkList == null) throw new CIHDDBInvalidParamExp("clsSaveMarkList");
            return GetEnumList(SAVE_MARK, clsSaveMarkList);
        }

        public int GetComputerValidateMode(ref IHDEnumComputerValidList clsValidateMode)
        {
            if (clsValidateMode == null) throw new CIHDDBInvalidParamExp("clsValidateMode");
            return GetEnumList(COMPUTER_VALIDATE_MODE, clsValidateMode);
        }

        public int GetComputerPositionRestrictSwitch(ref bool bEnabled)
        {
            return GetBool(COMPUTER_POSITION_RESTRICT, ref bEnabled);
        }

        public int GetMaxSearchRecords(ref int nMaxRecords)
        {
            return GetInt(MAX_SEARCH_RECORDS, ref nMaxRecords);
        }

        public int GetAutoCommitStudyMRDays(ref int nDays)
        {
            return GetInt(AUTO_COMMIT_STUDY_MR_DAYS, ref nDays);
        }

        public int GetAutoCommitDeadMRDays(ref int nDays)
        {
            return GetInt(AUTO_COMMIT_DEAD_MR_DAYS, ref nDays);
        }

        public int GetActTempInterval(ref int nActTempInterval)
        {
            return GetInt(ACT_TEMP_INTERVAL, ref nActTempInterval);
        }

        public int GetActBackupInterval(ref int nActBackupInterval)
        {
            return GetInt(ACT_BACKUP_INTERVAL, ref nActBackupInterval);
        }

        public int GetThreadSleepTime(ref int nThreadSleepTime)
        {
            return GetInt(THREAD_SLEEP_TIME, ref nThreadSleepTime);
        }

        /// <summary>
        /// The setting is stored as a boolean: true means Filter and false means NoFilter.
        /// SetUserValidMode writes the same mapping, so a value set to Filter reads back as Filter.
        /// </summary>
        public int GetUserValidMode(ref IHDEnumUserValidMode eUserValidMode)
        {
            bool bFilter = false;
            int nResult = GetBool(USER_VALID_MODE, ref bFilter);
            if (nResult == 1)
                eUserValidMode = bFilter ? IHDEnumUserValidMode.Filter : IHDEnumUserValidMode.NoFilter;
            return nResult;
        }

        public int GetSystemUpdateLevel(ref IHDEnumSystemUpdateLevel eSystemUpdateLevel)
        {
            string strValue = GetPolicyValue(SYSTEM_UPDATE_LEVEL);
            if (string.IsNullOrEmpty(strValue))
                return 0;
            // Parsing ignores case and accepts either a member name or a number; for example, a
            // stored "2" becomes the enum value 2. A name that is not a member throws
            // ArgumentException.
            eSystemUpdateLevel = (IHDEnumSystemUpdateLevel)Enum.Parse(typeof(IHDEnumSystemUpdateLevel), strValue, true);
            return 1;
        }

        public int GetExamBilling(ref int nStatus)
        {
            return GetInt(EXAM_BILLING, ref nStatus);
        }

        #endregion

        #region 设置策略

        /// <summary>
        /// Each setter returns 1 when the DAO update reports at least one row and 0 when it reports
        /// none. The value itself is not checked here.
        /// </summary>
        public int SetSecretDataFilterSwitch(bool bEnabled)
        {
            return SetPolicyValue(SECRET_DATA_FILTER, bEnabled);
        }

        public int SetDoctorDeptSwitch(bool bEnabled)
        {
            return SetPolicyValue(DOCTOR_DEPT, bEnabled);
        }

        public int SetNurseWardSwitch(bool bEnabled)
        {
            return SetPolicyValue(NURSE_WARD, bEnabled);
        }

        public int SetOtherPlaceTreatSwitch(bool bEnabled)
        {
            return SetPolicyValue(OTHER_PLACE_TREAT, bEnabled);
        }

        public int SetSaveMarkSwitch(string strSaveMark)
        {
            // Empty text is rejected here. Otherwise the text is stored as given, so it must be
            // '|'-separated member names for GetSaveMarkSwitch to parse back; for example, "A| b"
            // reads as two members, with case ignored.
            if (string.IsNullOrEmpty(strSaveMark)) throw new CIHDDBInvalidParamExp("strSaveMark");
            return SetPolicyValue(SAVE_MARK, strSaveMark);
        }

        public int SetComputerValidateMode(string strUserInfo)
        {
            if (string.IsNullOrEmpty(strUserInfo)) throw new CIHDDBInvalidParamExp("strUserInfo");
            // The text is stored unchanged and read back by GetComputerValidateMode in the same
            // '|'-separated form.
            return SetPolicyValue(COMPUTER_VALIDATE_MODE, strUserInfo);
        }

        public int SetComputerPositionRestrictSwitch(bool bEnabled)
        {
            return SetPolicyValue(COMPUTER_POSITION_RESTRICT, bEnabled);
        }

        /// <summary>
        /// Integers are stored through ToString, so 500 becomes "500", which GetMaxSearchRecords
        /// reads back with Convert.ToInt32.
        /// </summary>
        public int SetMaxSearchRecords(int nMaxRecords)
        {
            return SetPolicyValue(MAX_SEARCH_RECORDS, nMaxRecords);
        }

        public int SetAutoCommitStudyMRDays(int nDays)
        {
            return SetPolicyValue(AUTO_COMMIT_STUDY_MR_DAYS, nDays);
        }

        public int SetAutoCommitDeadMRDays(int nDays)
        {
            return SetPolicyValue(AUTO_COMMIT_DEAD_MR_DAYS, nDays);
        }

        public int SetUserValidMode(IHDEnumUserValidMode eUserValidMode)
        {
            return SetPolicyValue(USER_VALID_MODE, eUserValidMode == IHDEnumUserValidMode.Filter);
        }

        public int SetActTempInterval(int nActTempInterval)
        {
            return SetPolicyValue(ACT_TEMP_INTERVAL, nActTempInterval);
        }

        public int SetActBackupInterval(int nActBackupInterval)
        {
            return SetPolicyValue(ACT_BACKUP_INTERVAL, nActBackupInterval);
        }

        public int SetThreadSleepTime(int nThreadSleepTime)
        {
            return SetPolicyValue(THREAD_SLEEP_TIME, nThreadSleepTime);
        }

        #endregion

        private int GetBool(int nPolicyId, ref bool bValue)
        {
            string strValue = GetPolicyValue(nPolicyId);
            if (string.IsNullOrEmpty(strValue))
                return 0;
            // Convert.ToBoolean accepts "true" or "false" in any case, which matches the
            // lower-case text SetPolicyValue writes. Any other text, such as "1", throws
            // FormatException.
            bValue = Convert.ToBoolean(strValue);
            return 1;
        }

        private int GetInt(int nPolicyId, ref int nValue)
        {
            string strValue = GetPolicyValue(nPolicyId);
            if (string.IsNullOrEmpty(strValue))
                return 0;
            // Non-numeric text, or a number outside the Int32 range, throws here instead of
            // returning 0.
            nValue = Convert.ToInt32(strValue);
            return 1;
        }

        /// <summary>
        /// 以'|'分隔的枚举名，如 Save1|Save2
        /// </summary>
        private int GetEnumList<T>(int nPolicyId, List<T> lstValue)
        {
            string strValue = GetPolicyValue(nPolicyId);
            if (string.IsNullOrEmpty(strValue))
                return 0;
            // The list is cleared only once a value exists, so on a 0 result the caller's previous
            // entries survive. If parsing fails partway, the list holds only the members parsed so
            // far.
            lstValue.Clear();
            // Each piece is trimmed, so "A | B" gives two members. An empty piece, as in "A||B",
            // fails Enum.Parse with ArgumentException.
            foreach (string strName in strValue.Split('|'))
                lstValue.Add((T)Enum.Parse(typeof(T), strName.Trim(), true));
            return 1;
        }

        /// <summary>
        /// 策略的值；策略不存在时为null
        /// </summary>
        private string GetPolicyValue(int nPolicyId)
        {
            try
            {
                Dictionary<string, object> queryInfo = new Dictionary<string, object>();
                queryInfo.Add("policyid", nPolicyId);
                IList<SystemPolicy> lstPolicy = _dao.Load(queryInfo);
                // When several rows share an id, only the first loaded row counts. A row whose
                // value is null also gives null, which the getters treat like a missing policy.
                return lstPolicy.Count <= 0 ? null : lstPolicy[0].PolicyValue;
            }
            catch (Exception ex)
            {
                // The original exception is logged before it is wrapped, so the log keeps it even
                // if a caller discards the CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        private int SetPolicyValue(int nPolicyId, object value)
        {
            try
            {
                Dictionary<string, object> queryInfo = new Dictionary<string, object>();
                queryInfo.Add("policyid", nPolicyId);
                // Of the two keys, the one with the '#set#' prefix holds the new text, and
                // 'policyid' holds the id that GetPolicyValue also filters on. Booleans are
                // lowered because bool.ToString gives "True", so true is stored as "true".
                queryInfo.Add("#set#policyvalue", value is bool ? value.ToString().ToLower() : value.ToString());
                // Any positive count, including one from several rows sharing the id, is reported
                // as 1.
                return _dao.UpdateWithHql(queryInfo) > 0 ? 1 : 0;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }
    }
}
