/*
 * Builds a fixed HQL projection over InpRcptFeeDict and hands it to the DAO to fill the caller's
 * receipt-fee list. SetValidate must be called before GetInpRcptFeeList, because the validator
 * field starts out null. DAO failures are logged and rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class InpRcptFeeDictRules :
CIHDDBBase,
IValidatenable<InpRcptFeeDictValidate>
    {
        private InpRcptFeeDictDAO classDictDAO;
        private InpRcptFeeDictValidate classDictValidate;

        public InpRcptFeeDictRules(InpRcptFeeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(InpRcptFeeDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        public int GetInpRcptFeeList(ref IHDInpRcptFeeList clsListInpRcptFee)
        {
            int nRet = 0;
            // A false answer from the validator raises the parameter exception before any query is
            // built. This check sits outside the try, so the exception is not wrapped.
            if (!classDictValidate.NullValueOfValidate(clsListInpRcptFee))
            {
                throw new CIHDDBInvalidParamExp("clsListInpRcptFee");
            }
            // Projects serial number, fee class code, fee class name and input code in that order,
            // sorted by fee class code.
            string strHql = string.Format("select {0},{1},{2},{3} from {4} order by {5}",
                "table.SerialNo",
                "table.FeeClassCode",
                "table.FeeClassName",
                "table.InputCode",
                "InpRcptFeeDict table",
                "table.FeeClassCode");
            try
            {
                nRet = classDictDAO.Load(strHql, ref clsListInpRcptFee);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }
    }
}
