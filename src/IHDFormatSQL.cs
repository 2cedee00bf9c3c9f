/*
 * Static helpers that assemble Oracle SQL and HQL text: a positional formatter for {n}
 * placeholders, a formatter that renders a column with a quoted scalar or a parenthesised value
 * list, builders for IN filters that split long lists into OR-joined chunks, and two paging
 * helpers. FormatListSQL, FormatLongSQL and FormatIntSQL hand their lists to the three-argument
 * FormatSQL, which escapes strings by doubling single quotes. OpenHQL and OpenSQL compute the page
 * count, read a maximum-records setting through SystemPolicyRules on the given session, and return
 * a page window, a cap at that maximum, or no limit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate.Criterion;
using NHibernate;
using DataDeal.IHDSystemInfo;
using EMRS.DataModel;

namespace DataDeal
{
    /// <summary>
    /// ORACLE SQL语句拼接
    /// </summary>
    public static class IHDFormatSQL
    {
        /// <summary>
        /// 拼接SQL语句
        /// </summary>
        /// <param name="sql">SQL字符串</param>
        /// <param name="tblcols">SQL语句中{}的内容</param>
        /// <returns>拼接字符串</returns>
        public static string FormatSQL(string sql, params object[] tblcols)
        {
            // Null arguments become empty strings and all others use ToString; String.Format rules
            // then apply, so a literal brace in sql must be doubled and a placeholder beyond the
            // argument count throws FormatException.
            StringBuilder sb = new StringBuilder();
            string[] param = new string[tblcols.GetLength(0)];
            for (int j = 0; j < tblcols.GetLength(0); j++)
            {
                param[j] = tblcols[j] == null ? string.Empty : tblcols[j].ToString();
            }
            sb.AppendFormat(sql, param);
            return sb.ToString();
        }

        /// <summary>
        /// 拼接list<string>查询,有相同结果的多个字符串组拼接到各个column后(和无用户无用户组的FormatSQL合并过来)
        /// </summary>
        /// <param name="strColumn">列名</param>
        /// <param name="list">拼接的字符串list<string></param>
        /// <returns>拼接后的SQL语句</returns>
        public static string FormatListSQL(string strColumn, List<string> list)
        {
            string result = string.Empty;
            //Oracle单个in最大不能超过1000,超过1000会报错
            if (list.Count < 1000)
            {
                // An empty list gives " and 1=0", which matches no rows, instead of an empty IN
                // list that Oracle rejects.
                result += list.Count == 0 ? " and 1=0" : FormatSQL(" and {0} in {1}", strColumn, list);
            }
            else
            {
                string strSQL = string.Empty;
                //分块拼接用or连接(not in用and连接)
                while (list.Count > 1000)
                {
                    // Each pass copies the first 1000 items into a chunk and then removes them
                    // from the list passed in, so the caller's list is shortened in place.
                    List<string> lstTemp = new List<string>();
                    for (int i = 0; i < 1000; i++)
                    {
                        lstTemp.Add(list[i]);
                    }
                    strSQL += FormatSQL(" {0} in {1} or", strColumn, lstTemp);
                    list.RemoveRange(0, 1000);
                }
                // Example: 2500 items give " and (col in (1000 items) or col in (1000 items) or
                // col in (500 items))", and the caller's list ends holding the last 500. Exactly
                // 1000 items skip the loop and form one IN of 1000.
                if (list.Count > 0)
                {
                    strSQL += FormatSQL(" {0} in {1}", strColumn, list);
                }
                else
                {
                    strSQL = strSQL.Substring(0, strSQL.Length - 3);
                }
                // Parentheses make the OR chain bind as one condition beside the other AND
                // filters.
                strSQL = " and (" + strSQL + ")";
                result += strSQL;
            }

            return result;
        }

        /// <summary>
        /// 拼接list<long>查询,有相同结果的多个字符串组拼接到各个column后(和无用户无用户组的FormatSQL合并过来)
        /// </summary>
        /// <param name="strColumn">列名</param>
        /// <param name="list">拼接的字符串list<long></param>
        /// <returns>拼接后的SQL语句</returns>
        public static string FormatLongSQL(string strColumn, List<long> list)
        {
            // Same chunking as FormatListSQL, but the values are written as unquoted numbers.
            string result = string.Empty;
            //Oracle单个in最大不能超过1000,超过1000会报错
            if (list.Count < 1000)
            {
                result += list.Count == 0 ? " and 1=0" : FormatSQL(" and {0} in {1}", strColumn, list);
            }
            else
            {
                string strSQL = string.Empty;
                //分块拼接用or连接(not in用and连接)
                while (list.Count > 1000)
                {
                    List<long> lstTemp = new List<long>();
                    for (int i = 0; i < 1000; i++)
                    {
                        lstTemp.Add(list[i]);
                    }
                    strSQL += FormatSQL(" {0} in {1} or", strColumn, lstTemp);
                    list.RemoveRange(0, 1000);
                }
                if (list.Count > 0)
                {
                    strSQL += FormatSQL(" {0} in {1}", strColumn, list);
                }
                else
                {
                    strSQL = strSQL.Substring(0, strSQL.Length - 3);
                }
                strSQL = " and (" + strSQL + ")";
                result += strSQL;
            }

            return result;
        }

        /// <summary>
        /// 拼接list<int>查询,有相同结果的多个字符串组拼接到各个column后(和无用户无用户组的FormatSQL合并过来)
        /// </summary>
        /// <param name="strColumn">列名</param>
        /// <param name="list">拼接的字符串list<int></param>
        /// <returns>拼接后的SQL语句</returns>
        public static string FormatIntSQL(string strColumn, List<int> list)
        {
            // Same chunking as FormatListSQL, with unquoted int values.
            string result = string.Empty;
            //Oracle单个in最大不能超过1000,超过1000会报错
            if (list.Count < 1000)
            {
                result += list.Count == 0 ? " and 1=0" : FormatSQL(" and {0} in {1}", strColumn, list);
            }
            else
            {
                string strSQL = string.Empty;
                //分块拼接用or连接(not in用and连接)
                while (list.Count > 1000)
                {
                    List<int> lstTemp = new List<int>();
                    for (int i = 0; i < 1000; i++)
                    {
                        lstTemp.Add(list[i]);
                    }
                    strSQL += FormatSQL(" {0} in {1} or", strColumn, lstTemp);
                    list.RemoveRange(0, 1000);
                }
                if (list.Count > 0)
                {
                    strSQL += FormatSQL(" {0} in {1}", strColumn, list);
                }
                else
                {
                    strSQL = strSQL.Substring(0, strSQL.Length - 3);
                }
                strSQL = " and (" + strSQL + ")";
                result += strSQL;
            }

            return result;
        }

        /// <summary>
        /// 拼接SQL语句
        /// </summary>
        /// <param name="sql">SQL字符串</param>
        /// <param name="strColumn">对应列字段名</param>
        /// <param name="obj">列值,只支持单个字符串,字符串组,数字</param>
        /// <returns>拼接字符串</returns>
        public static string FormatSQL(string sql, string strColumn, Object obj)
        {
            StringBuilder sb = new StringBuilder();
            string strValue = string.Empty;
            // Exact type comparison: only a List<string> itself takes this branch, while the later
            // branches use is and also match derived types.
            if (obj.GetType() == typeof(List<string>))
            {
                foreach (string item in (List<string>)obj)
                {
                    string strTemp = item;
                    if (strTemp != null && strTemp != String.Empty)
                    {
                        // Each value is quoted with inner quotes doubled, and a null or empty item
                        // becomes '' so its position is kept: A, O'B and null give
                        // ('A','O''B','').
                        strValue = strValue + "'" + strTemp.Replace("'", "''") + "',";
                    }
                    else
                    {
                        strValue += "'',";
                    }
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    // An empty list returns null instead of a formatted string; the IN builders
                    // above never pass an empty list.
                    return null;
                }
            }
            else if (obj is List<int>)
            {
                foreach (int item in (List<int>)obj)
                {
                    int intTemp = item;
                    // Integers are appended unquoted, e.g. 3 and 7 give (3,7).
                    strValue = strValue + intTemp + ",";
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    return null;
                }
            }
            else if (obj is List<long>)
            {
                foreach (long item in (List<long>)obj)
                {
                    long intTemp = item;
                    strValue = strValue + intTemp + ",";
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    return null;
                }
            }
            else if (obj is IHDBedNoList)
            {
                // IHDBedNoList is converted to List<int> and rendered like the integer branch; the
                // three branches after it render their string lists like the List<string> branch.
                foreach (int item in (List<int>)(IHDBedNoList)obj)
                {
                    strValue = strValue + item + ",";
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    return null;
                }
            }
            else if (obj is IHDStrGroupCodeList)
            {
                foreach (string item in (List<string>)(IHDStrGroupCodeList)obj)
                {
                    string strTemp = item;
                    if (strTemp != null && strTemp != String.Empty)
                    {
                        strValue = strValue + "'" + strTemp.Replace("'", "''") + "',";
                    }
                    else
                    {
                        strValue += "'',";
                    }
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    return null;
                }
            }
            else if (obj is IHDExamNoList)
            {
                foreach (string item in (List<string>)(IHDExamNoList)obj)
                {
                    string strTemp = item;
                    if (strTemp != null && strTemp != String.Empty)
                    {
                        strValue = strValue + "'" + strTemp.Replace("'", "''") + "',";
                    }
                    else
                    {
                        strValue += "'',";
                    }
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    return null;
                }
            }
            else if (obj is IHDTestNoList)
            {
                foreach (string item in (List<string>)(IHDTestNoList)obj)
                {
                    string strTemp = item;
                    if (strTemp != null && strTemp != String.Empty)
                    {
                        strValue = strValue + "'" + strTemp.Replace("'", "''") + "',";
                    }
                    else
                    {
                        strValue += "'',";
                    }
                }
                if (strValue.Length > 0)
                {
                    strValue = "(" + strValue.Substring(0, strValue.Length - 1) + ")";
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Any other object is treated as a scalar: its text is quoted with single quotes
                // doubled. obj must not be null, as obj.GetType() is called first.
                if (obj != null && obj.ToString() != String.Empty)
                {
                    strValue = "'" + obj.ToString().Replace("'", "''") + "'";
                }
                else
                {
                    strValue = "'" + obj.ToString() + "'";
                }
            }
            // sql receives the column as {0} and the rendered value as {1}, e.g. " and {0}={1}"
            // with T1.PATIENT_ID and "12" gives " and T1.PATIENT_ID='12'".
            sb.AppendFormat(sql, strColumn, strValue);
            return sb.ToString();
        }

        /// <summary>
        /// 拼接HQL语句
        /// </summary>
        /// <param name="nPageIndex">数据集页码</param>
        /// <param name="nPageSize">页面大小</param>
        /// <param name="nRecordCount">数据集大小</param>
        /// <param name="nPageCount">页总数</param>
        /// <param name="strSQL">HQL字符串</param>
        /// <param name="Session">打开连接状态的Session</param>
        /// <returns>数据集页</returns>
        public static string OpenHQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL, ISession Session)
        {
            // nPageIndex is 1-based; page p covers rows (p-1)*size+1 to p*size.
            if (nPageSize == 0)
            {
                throw new Exception("每页记录数不能为0！");
            }

            //计算一共分几页
            nPageCount = (nRecordCount + nPageSize - 1) / nPageSize;

            // nPageCount above is a ceiling division: 25 records at 10 per page gives (25+9)/10 =
            // 3. Page 2 of size 10 gives " and X <= 20 and X >= 11", where X is the expression
            // passed as strSQL, used twice through {0}.
            string strTemp = string.Format(" and {0} <= {1} and {0} >= {2}", strSQL, nPageIndex * nPageSize, (nPageIndex - 1) * nPageSize + 1);

            int nMaxNum = 0;
            // The policy lookup runs on the caller's session before the branch, so it is queried
            // on every call.
            SystemPolicyRules clsPolicyRules = new SystemPolicyRules(new SystemPolicyDAO(Session));
            clsPolicyRules.SetValidate(new SystemPolicyValidate());
            int nResult = clsPolicyRules.GetMaxSearchRecords(ref nMaxNum);

            // The page window applies only when records outnumber one page; otherwise the result
            // caps at the policy maximum when the lookup returned 1 with a positive value, or is
            // an empty string for no limit.
            if (nPageSize < nRecordCount)
            {
                return strTemp;
            }
            else
            {
                if (nResult == 1 && nMaxNum > 0)
                {
                    return string.Format(" and {0} <={1}", strSQL, nMaxNum);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 拼接Oracle数据集页查询
        /// </summary>
        /// <param name="nPageIndex">数据集页码</param>
        /// <param name="nPageSize">页面大小</param>
        /// <param name="nRecordCount">数据集大小</param>
        /// <param name="nPageCount">页总数</param>
        /// <param name="strSQL">SQL字符串</param>
        /// <param name="Session">打开连接状态的Session</param>
        /// <returns>分页数据集SQL</returns>
        public static string OpenSQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL, ISession Session)
        {
            if (nPageSize == 0)
            {
                throw new Exception("每页记录数不能为0！");
            }

            //计算一共分几页
            nPageCount = (nRecordCount + nPageSize - 1) / nPageSize;

            // ROWNUM is numbered as rows are returned, so a lone ROWNUM >= 11 would match nothing;
            // the inner query caps ROWNUM at the upper bound and exposes it as RN so the outer
            // query can apply the lower bound. Page 3 of size 10 yields rows 21 to 30.
            string strTemp = string.Format("SELECT * FROM  "
                                            + "(SELECT A.*, ROWNUM RN "
                                            + "FROM ({0}) A "
                                            + "WHERE ROWNUM <= {1}) "
                                            + "WHERE RN >= {2}", strSQL, nPageIndex * nPageSize, (nPageIndex - 1) * nPageSize + 1);

            int nMaxNum = 0;
            SystemPolicyRules clsPolicyRules = new SystemPolicyRules(new SystemPolicyDAO(Session));
            clsPolicyRules.SetValidate(new SystemPolicyValidate());
            int nResult = clsPolicyRules.GetMaxSearchRecords(ref nMaxNum);

            if (nPageSize < nRecordCount)
            {
                return strTemp;
            }
            else
            {
                // When everything fits in one page, the query is wrapped to stop at the policy
                // maximum, or returned unchanged if no positive maximum is set.
                if (nResult == 1 && nMaxNum > 0)
                {
                    return "SELECT * FROM (" + strSQL + ")" + " WHERE ROWNUM<=" + nMaxNum; 
                }
                else
                {
                    return strSQL;
                }
            }
        }

    }
}
