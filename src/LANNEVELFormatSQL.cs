using System.Collections.Generic;

namespace DataDeal
{
    /// <summary>
    /// SQL语句拼接(LANNEVEL各模块): 参数按原样填入{}，值的引号由调用处给出
    /// </summary>
    public static class LANNEVELFormatSQL
    {
        /// <summary>
        /// 拼接SQL语句
        /// </summary>
        /// <param name="sql">SQL字符串</param>
        /// <param name="tblcols">SQL语句中{}的内容</param>
        /// <returns>拼接字符串</returns>
        public static string FormatSQL(string sql, params object[] tblcols)
        {
            return IHDFormatSQL.FormatSQL(sql, tblcols);
        }

        /// <summary>
        /// 拼接list<string>查询
        /// </summary>
        /// <param name="strColumn">列名</param>
        /// <param name="list">拼接的字符串list<string></param>
        /// <returns>拼接后的SQL语句</returns>
        public static string FormatListSQL(string strColumn, List<string> list)
        {
            return IHDFormatSQL.FormatListSQL(strColumn, list);
        }
    }
}
