using System;
using EMRS.DataModel;


namespace DataDeal.IHDDBUserAgent
{
	/// <summary>
	/// 公共函数类，实现公共函数的功能
	/// </summary>
	public class IHDDBUserAgentCommon
	{
        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <returns>系统时间</returns>
        public static DateTime GetSysDatetime()
        {
            // This is local time on the application host, not the database server's clock.
            return DateTime.Now;
        }//public static System.DateTime GetSysDatetime()
    }// public class IHDDBUserAgentCommon
}
