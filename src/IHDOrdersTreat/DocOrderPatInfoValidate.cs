/*
 * Checks an in-hospital order query object: a null object gives false with an error message in
 * errtext, and any other object gives true with errtext empty.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;  

namespace DataDeal.IHDOrdersTreat
{
    public class DocOrderPatInfoValidate : BaseValidate
    {
        public bool CompleteOfValidate(IHDInHospitalDocOrderQry patExam, ref string errtext)
        {
            bool blnGood = true;
            StringBuilder builder = new StringBuilder();
            if (patExam == null)
            {
                builder.Append("病人信息无效！");
                errtext = builder.ToString();
                return false;
            }


            // blnGood is never changed after its initialisation, so a non-null argument always
            // reaches this line with true and an empty message.
            errtext = blnGood ? "" : builder.ToString();
            return blnGood;
        }

        public bool UniqueOfValidate(IHDInHospitalDocOrderQry toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
