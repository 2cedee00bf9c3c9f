/*
 * Saves ECG exam data entities and runs caller-supplied HQL through the BaseDAO session, either to
 * read one value or to apply a bulk update.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    public class EcgExamDataDAO : BaseDAO
    {
        public EcgExamDataDAO(ISession session)
            : base(session)
        { }
        /// <summary>
        /// 把心电数值数据，插入到 ecg_exam_data表中
        /// </summary>
        /// <param name="item"></param>
        public void Save(EcgExamData item)
        {
            session.Save(item);
            session.Flush();
        }
        /// <summary>
        /// 通过检查单号查询检查结果数据
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public string GetEcgExamData(string strHql)
        {
            IList lstExamEcgData = session.CreateQuery(strHql).List();
            if (lstExamEcgData != null && lstExamEcgData.Count > 0)
            {
                // Only the first row is used, and it is turned into text by ToString, so the HQL
                // should select a single value. No rows give null.
                return lstExamEcgData[0].ToString();
            }
            else
                return null;
        }
        /// <summary>
        ///  修改心电结果的数据
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdateEcgExamData(string strHql)
        {
            IQuery iQue = session.CreateQuery(strHql);
            // ExecuteUpdate runs the HQL as a bulk statement and returns the number of rows
            // changed.
            return iQue.ExecuteUpdate();
        }
    }
}
