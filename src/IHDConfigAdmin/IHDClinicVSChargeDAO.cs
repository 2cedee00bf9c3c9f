/*
 * Runs a caller-supplied HQL query that pairs each ClinicVsCharge entity with an item name, and
 * turns each row into an IHDClinicVSCharge. The query text decides filtering and order; this class
 * only maps the columns.
 */
using System.Collections;
using NHibernate;
using ModelMapping;
using System.Collections.Generic;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDClinicVSChargeDAO : BaseDAO
    {
        public IHDClinicVSChargeDAO(ISession session) : base(session){}

        /// <summary>
        /// 查询临床项目与收费项目对应表记录
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListClinicVSCharge"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDClinicVSChargeList clsListClinicVSCharge)
        {
            int nRetVal = 0;
            ClinicVsCharge clsClinicVSChargeVO;
            string strItemName;
            IHDClinicVSCharge clsClinicVSCharge;

            // Each row must select the ClinicVsCharge entity first and the item name second,
            // because the loop reads positions 0 and 1.
            IList result = session.CreateQuery(strHql).List();

            // The caller's list is replaced with a fresh one, so anything it held is dropped.
            clsListClinicVSCharge = new IHDClinicVSChargeList();

            foreach (IList lstParam in result)
            {
                clsClinicVSChargeVO = lstParam[0] as ClinicVsCharge;
                strItemName = lstParam[1] as string;

                clsClinicVSCharge = new IHDClinicVSCharge();

                clsClinicVSCharge.nAmount = (int?)clsClinicVSChargeVO.Amount;
                clsClinicVSCharge.nChargeItemNo = (int?)clsClinicVSChargeVO.Id.ChargeItemNo;
                // The charge class column is read as a char and then turned into the nullable enum
                // through DataTransactionMethod. The clinic item class below goes through the same
                // path.
                clsClinicVSCharge.eChargeItemClass = (IHDEnumChargeItemClass?)DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(clsClinicVSChargeVO.ChargeItemClass));
                clsClinicVSCharge.strChargeItemCode = clsClinicVSChargeVO.ChargeItemCode;
                clsClinicVSCharge.strChargeItemSpec = clsClinicVSChargeVO.ChargeItemSpec;
                clsClinicVSCharge.eClinicItemClass = (IHDEnumClinicItemClass?)DataTransactionMethod.GetEnumValue<IHDEnumClinicItemClass>(DataTransactionMethod.GetCharValue(clsClinicVSChargeVO.Id.ClinicItemClass));
                clsClinicVSCharge.strClinicItemCode = clsClinicVSChargeVO.Id.ClinicItemCode;
                clsClinicVSCharge.strUnits = clsClinicVSChargeVO.Units;
                clsClinicVSCharge.strItemName = strItemName;

                clsListClinicVSCharge.Add(clsClinicVSCharge);
            }

            // The count equals the number of rows the query returned.
            nRetVal = clsListClinicVSCharge.Count;

            return nRetVal;
        }
    }
}
