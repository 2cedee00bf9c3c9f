/*
 * Converts the rows of a five-column HQL projection into IHDPerformFreq objects in the caller's
 * list and returns how many were added. Columns are read by position, so the select order (serial
 * number, description, counter, interval, interval units) fixes which field each value lands in.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 执行频率字典数据访问类
    /// </summary>
    public class PerformFreqDictDAO : BaseDAO, IPerformFreqDict<PerformFreqDict>
    {
        public PerformFreqDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 查询执行频率字典列表。Columns in order: serial number, frequency description, counter,
        /// interval, interval units.
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsListPerformFreq">输出参数，执行频率列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref IHDPerformFreqList clsListPerformFreq)
        {
            int nRet = 0;
            // The query runs before the caller's list is cleared, so an exception here leaves the
            // existing entries untouched.
            IList list = session.CreateQuery(strHql).List();
            clsListPerformFreq.Clear();
            if (list == null)
                return nRet;
            // Each row is an object array from a multi-column projection; a single-column query
            // would yield scalars and throw InvalidCastException here.
            foreach (IList row in list)
            {
                IHDPerformFreq clsPerformFreq = new IHDPerformFreq();
                clsPerformFreq.nSerialNo = DataTransactionMethod.GetIntValue(row[0]);//序号
                clsPerformFreq.strFreqDesc = DataTransactionMethod.GetStrValue(row[1]);//频次描述
                // Positions 2 and 3 both go through GetIntValue, so swapping counter and interval
                // in the HQL would go unnoticed.
                clsPerformFreq.nFreqCounter = DataTransactionMethod.GetIntValue(row[2]);//频率次数
                clsPerformFreq.nFreqInterval = DataTransactionMethod.GetIntValue(row[3]);//频率间隔
                clsPerformFreq.strFreqIntervalUnits = DataTransactionMethod.GetStrValue(row[4]);//间隔单位
                clsListPerformFreq.Add(clsPerformFreq);
            }
            // After the Clear above, the count is exactly the number of rows read.
            nRet = clsListPerformFreq.Count;
            return nRet;
        }
    }
}
