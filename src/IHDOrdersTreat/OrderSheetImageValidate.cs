/*
 * Validates order-sheet images. One overload only checks a string for null. The other checks an
 * image object's key fields in a fixed order and returns false with a message naming the first
 * missing one.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    public class OrderSheetImageValidate
    {
        #region IIHDValidate 成员
        /// <summary>
        /// 通用校验接口 校验正确性
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(string toxiPropertyDict)
        {
            bool bValidateResult = true;
            // An empty string passes; only null fails.
            if (null == toxiPropertyDict)
            {
                return false;
            }

            return bValidateResult;
        }
        #endregion

        public bool CompleteOfValidate(IHDOrderSheetImage clsOrderSheetImage,ref string errtext)
        {
            int nValidateCount = 0;
            bool bolVaildate = true;
            StringBuilder stbMessage = new StringBuilder();
            // Checks stop at the first failure, so a record missing both PatientId and PageNo
            // reports only "PatientId无效".
            if (null == clsOrderSheetImage)
            {
                errtext = "医嘱信息无效";
                return false;
            }

            if (string.IsNullOrEmpty(clsOrderSheetImage.strPatientId))
            {
                errtext = "PatientId无效";
                return false;
            }

            if (clsOrderSheetImage.nVisitID == null)
            {
                errtext = "VisitId无效";
                return false;
            }

            if (clsOrderSheetImage.eOrderSheetType == null)
            {
                errtext = "OrderSheetType无效";
                return false;
            }

            if (clsOrderSheetImage.nLineNo == null)
            {
                errtext = "LineNo无效";
                return false;
            }

            if (clsOrderSheetImage.nPageNo == null)
            {
                errtext = "PageNo无效";
                return false;
            }

            // On success errtext is set to an empty string, clearing any message the caller passed
            // in.
            errtext = bolVaildate ? "" : stbMessage.ToString();
            return bolVaildate;
        }
    }
}
