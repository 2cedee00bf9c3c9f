/*
 * Loads billing unit dictionary entities with a caller-supplied HQL query and copies their code,
 * serial number, name and input code into the caller's list. The list is cleared first, so it ends
 * up holding only this query's rows. The count returned equals the number of rows copied.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 对应平台单位字典对象
    /// </summary>
    public class BillUnitsDictDAO : BaseDAO,IBillUnitsDict<BillUnitsDict>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public BillUnitsDictDAO(ISession session) : base(session) { }
        /// <summary>
        /// 读取平台单位字典字典对象
        /// </summary>
        /// <param name="strHql">查询的HQL</param>
        /// <param name="clsListBillUnits">对应平台单位字典对象</param>
        /// <returns></returns>
        public int Load(string strHql, ref IHBillUnitsList clsListBillUnits)
        {
            int nReturn = 0;
            IList iList = session.CreateQuery(strHql).List();
            // The list is cleared before the null check, so a null result leaves the caller with
            // an empty list and a return of 0.
            clsListBillUnits.Clear();
            if (null == iList)
                return nReturn;
            // The foreach casts each result to BillUnitsDict, so the HQL must return whole
            // entities, such as a plain from clause; a column projection would throw
            // InvalidCastException.
            foreach (BillUnitsDict item in iList)
            {
                IHBillUnits clsBillUnits = new IHBillUnits();
                clsBillUnits.strBillUnitsCode = DataTransactionMethod.GetStrValue(item.BillUnitsCode);
                clsBillUnits.nSerialNo = DataTransactionMethod.GetIntValue(item.SerialNo);
                clsBillUnits.strBillUnitsName = DataTransactionMethod.GetStrValue(item.BillUnitsName);
                clsBillUnits.strInputCode = DataTransactionMethod.GetStrValue(item.InputCode);
                clsListBillUnits.Add(clsBillUnits);
            }// foreach (BillUnitsDict item in iList)
            nReturn = clsListBillUnits.Count;
            return nReturn;
        }
    }
}
