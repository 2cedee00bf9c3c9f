/*
 * One price record: the charge class, item code, name, spec and units, the price, a memo, an input
 * code, and the entry, start and end dates.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDRISCurrentPrice
    {
        public double? dPrice { get; set; }

        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public string strMemo { get; set; }

        /// <summary>
        /// The start and end dates are separate nullable values, and this class does not check that
        /// the start precedes the end.
        /// </summary>
        public DateTime? dtEndDate { get; set; }

        public DateTime? dtStartDate { get; set; }

        public DateTime? dtEnterDate { get; set; }

        public string strInputCode { get; set; }
    }
}
