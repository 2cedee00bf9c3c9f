/*
 * Checks a TemplateBillItems record before it is stored. CompleteOfValidate fails only on a null
 * record; in any other case it returns true with an empty errtext.
 */
using System;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
namespace DataDeal.LANNEVELChargeInfo
{
    public class TemplateBillItemsValidate : BaseValidate
    {
        public bool CompleteOfValidate(TemplateBillItems toxiPropertyDict, ref string errtext)
        {
            bool bCompleteOfValidate = true;
            System.Text.StringBuilder objBuilder = new System.Text.StringBuilder();

            // A null record returns false at once with the fixed error text.
            if (toxiPropertyDict == null)
            {
                errtext = "收费中间表信息无效";
                return false;
            }

            errtext = bCompleteOfValidate ? "" : objBuilder.ToString();
            return bCompleteOfValidate;
            
        }





        public bool UniqueOfValidate(TemplateBillItems toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
