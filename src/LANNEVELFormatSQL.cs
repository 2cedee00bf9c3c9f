namespace DataDeal
{
    /// <summary>
    /// SQL语句拼接（LANNEVEL 各部分所用），同 IHDFormatSQL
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
    }
}
