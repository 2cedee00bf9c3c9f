/*
 * Builds the list of in-hospital patients for surgery booking from an HQL query whose rows are
 * eleven-column object arrays. Each column is converted by position with a DataTransactionMethod
 * helper and stored on a new IHDPatOperApply. The new item is appended to the caller's list, which
 * is cleared first.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术预约申请病人名单的数据操作类
    /// </summary>
    public class IHDPatOperApplyListDAO : BaseDAO, IIHDPatOperApplyListDAO
    {
        public IHDPatOperApplyListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 按科室或病区查询在院病人名单
        /// </summary>
        /// <param name="strHql">查询语句: 病人ID, 住院次数, 床号, 诊断, 姓名, 性别, 出生日期, 费别, 总费用, 住院号, 病区</param>
        /// <param name="clsListPatOperApply">病人名单</param>
        /// <returns>列表记录数</returns>
        public int GetOperApplyPatList(string strHql, ref IHDPatOperApplyList clsListPatOperApply)
        {
            int nReturn = 0;
            // Emptied before filling, so the list reflects only this query and repeated calls do
            // not accumulate.
            clsListPatOperApply.Clear();
            IList list = session.CreateQuery(strHql).List();
            // Indexes 0 through 10 are read, so each row needs at least eleven columns or the
            // indexer throws IndexOutOfRangeException. A reordered select list puts values into
            // the wrong fields whenever the converters accept them.
            foreach (object[] objs in list)
            {
                IHDPatOperApply clsPatOperApply = new IHDPatOperApply();
                clsPatOperApply.strPatientID = DataTransactionMethod.GetStrValue(objs[0]);
                clsPatOperApply.nVisitID = DataTransactionMethod.GetIntValue(objs[1]);
                clsPatOperApply.nBedNo = DataTransactionMethod.GetIntValue(objs[2]);
                clsPatOperApply.strDiagnosis = DataTransactionMethod.GetStrValue(objs[3]);
                clsPatOperApply.strName = DataTransactionMethod.GetStrValue(objs[4]);
                clsPatOperApply.strSex = DataTransactionMethod.GetStrValue(objs[5]);
                // Birth date and total costs use their own converters, GetDateTimeValue and
                // GetDoubleValue, while the other columns become strings or ints.
                clsPatOperApply.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(objs[6]);
                clsPatOperApply.strChargeType = DataTransactionMethod.GetStrValue(objs[7]);
                clsPatOperApply.dTotalCosts = DataTransactionMethod.GetDoubleValue(objs[8]);
                clsPatOperApply.strInpNo = DataTransactionMethod.GetStrValue(objs[9]);
                clsPatOperApply.strWardCode = DataTransactionMethod.GetStrValue(objs[10]);
                clsListPatOperApply.Add(clsPatOperApply);
            }
            // Returns the number of patients added, equal to the query's row count.
            nReturn = clsListPatOperApply.Count;
            return nReturn;
        }
    }
}
