/*
 * Validates a ChargeSpecialExceptDict record, returning the result as a bool and any message
 * through the ref error string. A null record yields false with a fixed message, and any other
 * record passes with an empty message.
 */
using System;
using System.Text;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDChargeInfo
{
    public class ChargeSpecialExceptDictValidate : BaseValidate
    {
        public bool CompleteOfValidate(ModelMapping.ChargeSpecialExceptDict toxiPropertyDict, ref string errtext)
        {
            bool iRet = true;
            StringBuilder Errbuilder = new StringBuilder();

            if (toxiPropertyDict == null)
            {
                errtext = "表信息无效";
                return false;
            }


            errtext = iRet ? "" : Errbuilder.ToString();
            return iRet;
        }

        public bool UniqueOfValidate(ModelMapping.ChargeSpecialExceptDict toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
