/*
 * Checks required arguments for drug dictionary lookups. Each overload appends the name of every
 * missing argument followed by ";" and returns the result, so an empty string means all were
 * given; with both codes empty the first overload returns "strDrugCode;strStorageCode;".
 */
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDMateriaTreat
{
    internal class IHDDosageInfoListValidate
    {
        public string GetDrugDictByDrugCodeAndFirmIDValidate(string strDrugCode,string strStorageCode,IHDDosageInfoList clsListDosageInfo)
        {
            StringBuilder strError = new StringBuilder();

            if(string.IsNullOrEmpty(strDrugCode))
                strError.Append("strDrugCode;");
            if(string.IsNullOrEmpty(strStorageCode))
                strError.Append("strStorageCode;");
            // The list object is only checked for null; its contents are not inspected.
            if(null == clsListDosageInfo)
            {
                strError.Append("clsListDosageInfo;");
            }

            return strError.ToString();
        }

        public string GetDrugDictByDrugCodeAndFirmIDValidate(string strDrugCode, string strDrugSpecAndFirmID)
        {
            StringBuilder strError = new StringBuilder();

            if (string.IsNullOrEmpty(strDrugCode))
                strError.Append("strDrugCode;");
            if (string.IsNullOrEmpty(strDrugSpecAndFirmID))
                strError.Append("strDrugSpecAndFirmID;");

            return strError.ToString();
            
        }
    }
}
