/*
 * Checks a MedicalCosts record for completeness: a null record fails with an error message in
 * errtext, and any other record passes with errtext set to an empty string.
 */
using System;
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    public class MedicalCostsValidate : BaseValidate
    {
        #region Attribute Constructor

        /// <summary>
        /// Both return paths assign errtext, so whatever the caller passed in is always replaced.
        /// </summary>
        public bool CompleteOfValidate(MedicalCosts toxiPropertyDict, ref string errtext)
        {
            bool flag = true;
            StringBuilder str = new StringBuilder();

            if (null == toxiPropertyDict)
            {
                errtext = @"表信息无效";
                return false;
            }

            errtext = flag ? "" : str.ToString();
            return flag;
        }

        #endregion

        #region Operate Constructor
        public bool UniqueOfValidate(MedicalCosts toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
        #endregion
    }
}
