/*
 * Runs caller-supplied HQL queries and converts each result row, read by column position, into
 * meal entries or card-print order entries appended to the caller's list. Neither method clears
 * the list first, so existing items stay and the returned count includes them. The count is 0 when
 * the query returns nothing.
 */
using ModelMapping;
using NHibernate;
using System.Collections;

using EMRS.DataModel;
using DataDeal;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 获得医嘱数据操作提供类
    /// </summary>
    public class IHDNurseMealListDAO : BaseDAO,IIHDNurseMealListDAO<IHDNurseMealList>
    {
        #region IIHDNurseMealListDAO 成员

        /// <summary>
        /// 通过构造函数给接口起一个名字
        /// </summary>
        /// <param name="session"></param>
        public IHDNurseMealListDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 通过hql语句或sql语句得到所有病人的饮食及交代启发
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListNurseMealList"></param>
        /// <returns></returns>
        public int GetAllPatientMeal(string strHql, ref IHDNurseMealList clsListNurseMealList)
        {
            int nRet = 0;            
            // CreateQuery parses HQL, so strHql must use mapped entity and property names.
            // Multi-column selects come back as object arrays, which the loop reads through IList.
            IList list = session.CreateQuery(strHql).List();
            // A null or empty result skips the loop and returns 0, even when the list already
            // holds items.
            if (list != null && list.Count > 0)
            {
                foreach (IList recMeal in list)
                {
                    IHDNurseMeal clsNurseMeal = new IHDNurseMeal();

                    // Expected column order: 0 order text, 1 bed number, 2 name, 3 nursing class,
                    // 4 bed label.
                    clsNurseMeal.strOrderText = DataTransactionMethod.GetStrValue(recMeal[0]);

                    clsNurseMeal.nBedNo = DataTransactionMethod.GetIntValue(recMeal[1]);

                    clsNurseMeal.strName = DataTransactionMethod.GetStrValue(recMeal[2]);

                    // Nursing class is stored as a character, read with GetCharValue and then
                    // converted to the enum.
                    clsNurseMeal.eNursingClass = DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(recMeal[3]));

                    clsNurseMeal.strBedLabel = DataTransactionMethod.GetStrValue(recMeal[4]);

                    clsListNurseMealList.Add(clsNurseMeal);
                }
                // For example, a list already holding 2 entries plus 3 new rows returns 5.
                nRet = clsListNurseMealList.Count;
            }           
            return nRet;
        }

        /// <summary>
        /// 通过hql语句或sql语句得到卡片打印医嘱
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListCardOrderList"></param>
        /// <returns></returns>
        public int GetCardOrderText(string strHql, ref IHDCardOrderList clsListCardOrderList)
        {
            int nRet = 0;            
            IList list = session.CreateQuery(strHql).List();
            if (list != null && list.Count > 0)
            {
                foreach (IList recNurseCareText in list)
                {
                    IHDCardOrder clsCardOrder = new IHDCardOrder();

                    // Expected column order: 0 name, 1 order text, 2 frequency detail, 3
                    // frequency, 4 dosage, 5 dosage units, 6 administration, 7 perform schedule, 8
                    // patient id, 9 start time, 10 stop time, 11 bed number, 12 order class.
                    clsCardOrder.strName = DataTransactionMethod.GetStrValue(recNurseCareText[0]);

                    clsCardOrder.strOrderText = DataTransactionMethod.GetStrValue(recNurseCareText[1]);

                    clsCardOrder.strFreqDetail = DataTransactionMethod.GetStrValue(recNurseCareText[2]);

                    clsCardOrder.strFrequency = DataTransactionMethod.GetStrValue(recNurseCareText[3]);

                    clsCardOrder.dDosage = DataTransactionMethod.GetDoubleValue(recNurseCareText[4]);

                    clsCardOrder.strDosageUnits = DataTransactionMethod.GetStrValue(recNurseCareText[5]);

                    clsCardOrder.strAdministration = DataTransactionMethod.GetStrValue(recNurseCareText[6]);

                    clsCardOrder.strPerformSchedule = DataTransactionMethod.GetStrValue(recNurseCareText[7]);

                    clsCardOrder.strPatientId = DataTransactionMethod.GetStrValue(recNurseCareText[8]);

                    clsCardOrder.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(recNurseCareText[9]);

                    clsCardOrder.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(recNurseCareText[10]);

                    clsCardOrder.nBedNo = DataTransactionMethod.GetIntValue(recNurseCareText[11]);

                    // Order class is also stored as a character and mapped to its enum.
                    clsCardOrder.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(recNurseCareText[12]));

                    clsListCardOrderList.Add(clsCardOrder);
                }
                nRet = clsListCardOrderList.Count;
            }
            return nRet;
        }

        #endregion
    }
}
