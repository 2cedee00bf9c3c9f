/*
 * Reads a drug's insurance-application flag through a caller-supplied HQL query and hands it back
 * as a char in the ref parameter.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class DrugNameDictDAO : BaseDAO, IDrugNameDict<DrugNameDict>
    {
        public DrugNameDictDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 获取医保申报
        /// </summary>
        /// <param name="strHql">医保申报HQL</param>
        /// <param name="chYBApplyFlag">医保申报</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref char chYBApplyFlag)
        {
            int nRecords = 0;
            // The query must yield a single scalar; UniqueResult throws if more than one row
            // matches.
            object drugname = session.CreateQuery(strHql).UniqueResult();
            string strYBapplyflag = DataTransactionMethod.TakeUniqueResultTransfer<string>(drugname);
            // When no value comes back, chYBApplyFlag keeps whatever the caller passed in and 0 is
            // returned.
            if (strYBapplyflag == null)
                return nRecords;
            chYBApplyFlag = DataTransactionMethod.GetCharValue(strYBapplyflag).Value;
            nRecords = 1;
            return nRecords;
        }
    }
}
