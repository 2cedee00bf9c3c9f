/*
 * Checks an InpBillDetail record before it is stored. CompleteOfValidate fails only on a null
 * record; in any other case it returns true with an empty errtext.
 */
using System;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
namespace DataDeal.LANNEVELChargeInfo
{
    public class InpBillDetailValidate : BaseValidate
    {
        public bool CompleteOfValidate(InpBillDetail toxiPropertyDict, ref string errtext)
        {
            bool bCompleteOfValidate = true;
            System.Text.StringBuilder objBuilder = new System.Text.StringBuilder();

            // A null record returns false at once with the fixed error text.
            if (toxiPropertyDict == null)
            {
                errtext = "收费表信息无效";
                return false;
            }

            errtext = bCompleteOfValidate ? "" : objBuilder.ToString();
            return bCompleteOfValidate;
        }





        public bool UniqueOfValidate(InpBillDetail toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
