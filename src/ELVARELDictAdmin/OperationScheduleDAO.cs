/*
 * Reads operation-schedule notes from a one-column HQL query into the caller's string list, which
 * is cleared only after the query has returned. Each scalar result is converted through
 * DataTransactionMethod.GetStrValue, and the number of notes added is returned.
 */
using System.Collections;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 手术安排数据访问类
    /// </summary>
    public class OperationScheduleDAO : BaseDAO, IOperationSchedule<OperationSchedule>
    {
        public OperationScheduleDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 取得手术安排备忘录。The HQL must select one text column.
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="strListNote">输出参数，备忘录列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref List<string> strListNote)
        {
            int nRet = 0;
            IList list = session.CreateQuery(strHql).List();
            // The caller's list must not be null; it is cleared here, after the query, so a failed
            // query leaves the old contents in place.
            strListNote.Clear();
            if (list == null)
                return nRet;
            // With a single selected column, NHibernate returns each row as a bare value rather
            // than an array, so each element goes straight to the conversion.
            foreach (object note in list)
            {
                strListNote.Add(DataTransactionMethod.GetStrValue(note));
            }
            nRet = strListNote.Count;
            return nRet;
        }
    }
}
