/*
 * Writes application messages to a Windows event log of the program's own, and keeps that log's
 * overflow archives and its own errors in a backup folder. The constructor turns the
 * APPLICATIONNAME member into the source and log name, settles the backup folder, registers the
 * source on first run and reads the log file's folder from the registry. WriteLog writes an entry,
 * then moves any Archive-<name>-*.evt files from that folder into the backup folder. Failures in
 * any of these steps go to WriteErrorLog, which appends them to <name>LogError.log in the backup
 * folder.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

namespace DataDeal
{
    /// <summary>
    /// 日志操作
    /// </summary>
    public class ELVARELEventLog
    {
        //日志文件路径
        private string m_strLogFilePath;
        //日志备份路径
        private string m_strLogBackupPath;
        //System系统事件日志对象
        private EventLog m_oEventLog = new EventLog();
        //系统事件日志应用程序名
        private string m_strLogName = "IHD";

        /// <summary>
        /// 枚举，传入的应用程序的名称
        /// </summary>
        public enum APPLICATIONNAME
        {
            /// <summary>
            /// Only the member names matter here: ToString in the constructor turns them into the
            /// source and log name, so EMRSDataDeal gives a log called "EMRSDataDeal".
            /// </summary>
            IHDEvtProcess = 0,
            IHDHL7Sender = 1,
            IHDHL7Listener = 2,
            IHDDICOMService = 3,
            IHDServiceMonitor = 4,
            IHDManager = 5,
            EMRSDataDeal = 6,
            EMRSService = 7,
            IHDWSAccess = 8
        }

        /// <summary>
        /// 初始化日志对象
        /// </summary>
        /// <param name="eApplicationName">应用程序名称</param>
        /// <param name="strLogBackupPath">日志备份路径</param>
        public ELVARELEventLog(APPLICATIONNAME eApplicationName, string strLogBackupPath)
        {
            // Replaces the "IHD" default before anything else, because the source name, registry
            // key and error file name are all built from it.
            m_strLogName = eApplicationName.ToString();
            //处理传入的日志备份路径参数
            try
            {
                System.IO.Directory.CreateDirectory(strLogBackupPath);
                // Leaves exactly one trailing backslash so file names can be appended directly,
                // e.g. "D:\bak\\" becomes "D:\bak\".
                m_strLogBackupPath = strLogBackupPath.TrimEnd('\\');
                m_strLogBackupPath += @"\";
            }
            catch
            {   //如果传入的参数有误，则使用此文件当前目录下的“日志”目录
                m_strLogBackupPath = System.Windows.Forms.Application.StartupPath + @"\日志\";
            }

            RegistryKey oRegSubKey = Registry.LocalMachine;
            try
            {
                //初始化System系统事件日志对象
                m_oEventLog.Source = this.m_strLogName;
                ////判断注册表中是否存在此程序的应用程序项
                if (!EventLog.SourceExists(this.m_strLogName))
                {   //创建应用程序项，创建日志文件
                    // Log and source share one name, so each application gets its own log; if this
                    // or the registry writes below fail, the remaining steps are skipped.
                    EventLog.CreateEventSource(this.m_strLogName, this.m_strLogName);
                    //设置到达大小限制时“自动备份日志文件”
                    oRegSubKey = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\EventLog\" + this.m_strLogName);
                    oRegSubKey.SetValue("AutoBackupLogFiles", 1);
                    //设定日志大小自动增加
                    m_oEventLog.ModifyOverflowPolicy(OverflowAction.DoNotOverwrite, -1);
                }
                //获取系统日志文件的路径
                oRegSubKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\EventLog\" + this.m_strLogName);
                m_strLogFilePath = oRegSubKey.GetValue("File").ToString();
                // Keeps the folder part including its final backslash, e.g. "D:\logs\IHD.evt"
                // becomes "D:\logs\", the folder WriteLog searches.
                m_strLogFilePath = m_strLogFilePath.Substring(0, m_strLogFilePath.LastIndexOf(@"\") + 1);
            }
            catch (Exception oError)
            {
                //创建、设置注册表项失败，记录日志文件
                string strErrorInfo = "初始化日志对象时，创建系统程序日志源出错，原因：" + oError.Message;
                // Works because the backup path was already settled in the block above, before any
                // registry call.
                WriteErrorLog(strErrorInfo);
            }
            oRegSubKey.Close();
        }


        /// <summary>
        /// 存储log在系统中的系统事件日志
        /// </summary>
        /// <param name="strLogMessage">写到系统日志中的信息</param>
        /// <param name="eType">读取的日志类型</param>
        /// <param name="nEventID">事件的ID</param>
        /// <returns>成功返回true，否则为false</returns>
        public bool WriteLog(string strLogMessage, EventLogEntryType eType, int nEventID)
        {
            // Reflects only the event log write; the archive move below never changes it.
            bool bWriteLogResult = true;
            //Information;SuccessAudit;Error;FailureAudit;Warning
            //写系统日志
            try
            {
                this.m_oEventLog.WriteEntry(strLogMessage, eType, nEventID);
            }
            catch (Exception oError)
            {   //如果写系统日志出现问题，则记录在日志文件中
                bWriteLogResult = false;
                string strErrorInfo = "写系统日志出错，" + oError.Message;
                strErrorInfo += "\r\n";
                strErrorInfo += "原日志信息：";
                strErrorInfo += strLogMessage;
                strErrorInfo += "\r\n";
                WriteErrorLog(strErrorInfo);
            }
            //从系统日志备份目录下搜索是否有已经备份的指定大小的系统日志文件
            //有则移动日志到自定义目录下，否则不处理
            try
            {
                // If the constructor could not read the log folder, this path is null, the call
                // throws, and the error goes to the error file.
                string[] strLogBackFiles = System.IO.Directory.GetFiles(this.m_strLogFilePath, "Archive-" + this.m_strLogName + "-*.evt");
                // Each archive keeps its file name in the backup folder; the first failing move
                // ends the loop, and the remaining files wait for a later call.
                foreach (string strFileName in strLogBackFiles)
                {
                    //获取备份日志的名字
                    string strBackLogPath = strFileName.Substring(strFileName.LastIndexOf(@"\") + 1, strFileName.Length - strFileName.LastIndexOf(@"\") - 1);
                    //移动日志到自定义的日志备份路径
                    System.IO.File.Move(strFileName, this.m_strLogBackupPath + strBackLogPath);
                }
            }
            catch (Exception oError)
            {
                string strErrorInfo = "移动备份日志到相应目录出现错误，原因：" + oError.Message;
                strErrorInfo += "\r\n";
                WriteErrorLog(strErrorInfo);
            }
            return bWriteLogResult;
        }

        /// <summary>
        /// 将错误信息写到日志文件中
        /// </summary>
        /// <param name="strErrorInfo">错误信息</param>
        private void WriteErrorLog(string strErrorInfo)
        {
            //日志文件名称
            string strFileName = this.m_strLogBackupPath + this.m_strLogName + "LogError.log";
            // Every exception here is swallowed, so error logging can never make the constructor
            // or WriteLog throw.
            try
            {   //写日志文件
                StreamWriter oWriter = new StreamWriter(strFileName, true);
                string strLogContent = "日期：";
                strLogContent += "\r\n";
                strLogContent += DateTime.Now.ToString("yyyyMMddHHmmss");
                strLogContent += "\r\n";
                strLogContent += "错误信息：";
                strLogContent += "\r\n";
                strLogContent += strErrorInfo;
                oWriter.WriteLine(strLogContent);
                // The writer is closed before the size check so the length includes the entry just
                // written.
                oWriter.Close();
                //错误日志文件大于1MB则换一个文件存储
                if (File.Exists(strFileName))
                {
                    FileInfo oFileInfo = new FileInfo(strFileName);
                    // 1048576 bytes is 1024 × 1024. The rename happens after the write, so the
                    // entry that crossed the limit ends up in the renamed file and the next call
                    // starts a new file.
                    if (oFileInfo.Length > 1048576)
                    {   
                        //文件名称尅自定义
                        string strNewFileName = this.m_strLogBackupPath + this.m_strLogName + "LogError_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
                        oFileInfo.MoveTo(strNewFileName);
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
