/*
 * Loads fee-class dictionary rows from a caller-supplied HQL projection into an EMRS list, one
 * object per row, and returns how many were added.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 收费类别DAO
    /// </summary>
    public class InpRcptFeeDictDAO : BaseDAO, IInpRcptFeeDict<InpRcptFeeDict>
    {
        public InpRcptFeeDictDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 获取收费类别
        /// </summary>
        /// <param name="strHql">收费类别HQL</param>
        /// <param name="clsListInpRcptFee">收费类别</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref EMRS.DataModel.IHDInpRcptFeeList clsListInpRcptFee)
        {
            int nRecords = 0;
            // Each row must be a four-column projection in this order: serial number, fee class
            // code, fee class name, input code. Position, not name, decides which field each value
            // fills.
            IList inprcptfeelist = session.CreateQuery(strHql).List();
            // Clearing comes before the null check, so old entries never survive, even when the
            // result is empty.
            clsListInpRcptFee.Clear();
            if (inprcptfeelist == null)
                return nRecords;
            foreach (IList inprcptfeeitem in inprcptfeelist)
            {
                EMRS.DataModel.IHDInpRcptFee clsInpRcptFee = new EMRS.DataModel.IHDInpRcptFee();
                clsInpRcptFee.nSerialNO = DataTransactionMethod.GetIntValue(inprcptfeeitem[0]);
                clsInpRcptFee.strFeeClassCode = DataTransactionMethod.GetStrValue(inprcptfeeitem[1]);
                clsInpRcptFee.strFeeClassName = DataTransactionMethod.GetStrValue(inprcptfeeitem[2]);
                clsInpRcptFee.strInputCode = DataTransactionMethod.GetStrValue(inprcptfeeitem[3]);
                clsListInpRcptFee.Add(clsInpRcptFee);
            }
            // The returned count equals the number of rows converted; 0 means no match.
            nRecords = clsListInpRcptFee.Count;
            return nRecords;
        }
    }
}
