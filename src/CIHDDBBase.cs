/*
 * Abstract base for entity classes that holds shared date-format strings and a static event-log
 * helper. A static constructor reads the log backup path, an excluded-input code and a numeric log
 * level from application settings before any member is used. Exceptions become a shared last-error
 * text and are written as errors. Debug and warning messages are written only when their level
 * passes the configured one.
 */
using System;
using System.Diagnostics;
using System.Configuration;

namespace DataDeal
{
    /// <summary>
    /// 实体类的基类 一些基本操作
    /// </summary>
    public abstract class CIHDDBBase
    {

        #region 时间格式

        public const string DATE_FORMAT = "yyyy-MM-dd";

        public const string ORC_DATE_FORMAT = "'yyyy-MM-dd'";

        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Oracle tokens (hh24, mi) that give the same 24-hour layout as DATE_TIME_FORMAT, with the
        /// quotes kept inside the string.
        /// </summary>
        public const string ORC_DATE_TIME_FORMAT = "'yyyy-MM-dd hh24:mi:ss'";

        #endregion

        #region 临时日志文件
        /// <summary>
        /// 记录最后一次访问数据库的错误信息
        /// </summary>
        private static string m_strLastError;

        /// <summary>
        /// 获取最后一次访问数据库的错误信息
        /// </summary>
        public string GetLastError()
        {
            return m_strLastError;
        }

        private static string strLog_Path;
        private static ELVARELEventLog m_Log;
        public static string EXCLUDE_INPUTCODE;
        protected static EMRS.DataModel.eLogLevel m_eLogLevel;

        static CIHDDBBase()
        {
            strLog_Path = ConfigurationManager.AppSettings["LOG_BAK"];
            m_Log = new ELVARELEventLog(ELVARELEventLog.APPLICATIONNAME.EMRSDataDeal, strLog_Path);
            EXCLUDE_INPUTCODE = ConfigurationManager.AppSettings["EXCLUDE_INPUTCODE"];
            // A missing or empty LogLevel setting gives level 0. A non-numeric value makes
            // int.Parse throw inside the static constructor.
            m_eLogLevel = (EMRS.DataModel.eLogLevel)((!string.IsNullOrEmpty(ConfigurationManager.AppSettings["LogLevel"])) ? int.Parse(ConfigurationManager.AppSettings["LogLevel"]) : 0);
        }
        /// <summary>
        /// 记录异常报错信息
        /// </summary>
        public static void AddLog(Exception e)
        {
            // The last-error text is static, so GetLastError on any instance returns the latest
            // exception logged by any caller.
            if (m_eLogLevel > EMRS.DataModel.eLogLevel.Undefined)
            {
                m_strLastError = string.Format("工程：{0}，方法：{1}，错误信息：{2}，堆栈跟踪：{3}",
                                       e.Source, e.TargetSite, e.Message, e.StackTrace);
                m_Log.WriteLog(m_strLastError, EventLogEntryType.Error, 1);
            }
        }

        /// <summary>
        /// 记录一般的调试信息
        /// </summary>
        public static void AddDebug(string strDebugInfo, EMRS.DataModel.eLogLevel loglevel)
        {
            // A message is written only when its level's value is at or below the configured
            // value. For example, with a configured level of 2, a level-3 message is dropped.
            if (loglevel > m_eLogLevel)
                return;
            m_Log.WriteLog(strDebugInfo, EventLogEntryType.Information, 1);
        }
        /// <summary>
        /// 记录预警信息
        /// </summary>
        public static void AddWarning(string strWarningInfo, EMRS.DataModel.eLogLevel loglevel)
        {
            if (loglevel > m_eLogLevel)
                return;
            m_Log.WriteLog(strWarningInfo, EventLogEntryType.Warning, 1);
        }

        #endregion
    }
}
