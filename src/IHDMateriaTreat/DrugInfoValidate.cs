/*
 * Checks the inputs of a drug information lookup and returns the names of the missing ones, each
 * followed by a semicolon, or an empty string when both are present.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel; 

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 功能：药品信息数据有效性验证类
    /// </summary>
    internal class DrugInfoValidate
    {

        /// <summary>
        /// 查询药品信息有效性验证-village
        /// </summary>
        /// <param name="strDrugCode"></param>
        /// <param name="clsDrugInfo"></param>
        /// <returns></returns>
        public string GetDrugInfoValidate(String strDrugCode, IHDDrugInfo clsDrugInfo)
        {

            StringBuilder strInValidParams = new StringBuilder();

            // The two checks are independent, so a null code together with a null target gives
            // "strDrugCode;clsDrugInfo;".
            if (strDrugCode == null || strDrugCode == String.Empty)
            {
                strInValidParams.Append("strDrugCode;");
            }
            if (clsDrugInfo == null)
            {
                strInValidParams.Append("clsDrugInfo;");
            }
            return strInValidParams.ToString();

        }
    }
}
