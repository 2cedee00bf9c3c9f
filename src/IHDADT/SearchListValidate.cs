/*
 * Validates patient search conditions before they are used. The admission and
 * transfer-registration query only needs to be present, while the transfer query must also carry a
 * patient ID and a visit number. Checks run in order and stop at the first failure, whose message
 * goes into errtext; on success errtext is not changed.
 */
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 病人查询表验证
    /// </summary>
    public class SearchListValidate : BaseValidate
    {
        /// <summary>
        /// 入院、转科登记病人查询条件的完备性验证
        /// </summary>
        /// <param name="clsADTPatQry">查询条件</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDADTPatQry clsADTPatQry, ref string errtext)
        {
            if (NullValueOfValidate(clsADTPatQry))
            {
                errtext = "查询条件无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 病人转科查询条件的完备性验证
        /// </summary>
        /// <param name="clsPatTransferQry">查询条件</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDPatTransferQry clsPatTransferQry, ref string errtext)
        {
            if (NullValueOfValidate(clsPatTransferQry))
            {
                errtext = "查询条件无效";
                return false;
            }
            // The field checks come after the null check, so these properties are never read from
            // a missing query.
            if (NullValueOfValidate(clsPatTransferQry.strPatientId))
            {
                errtext = "病人ID号无效";
                return false;
            }
            if (NullValueOfValidate(clsPatTransferQry.nVisitId))
            {
                errtext = "就诊次序号无效";
                return false;
            }
            return true;
        }
    }
}
