/*
 * Checks a computer ID before the system administrator lookup, and returns false with an error
 * text when the inherited null-value check rejects it.
 */
using EMRS.DataModel;

namespace DataDeal.IHDUserAdmin
{
    public class ComputerValidate : BaseValidate
    {
        /// <summary>
        /// 获取计算机的超级用户信息 验证    ZXLR_GET_SYSTEM_ADMIN
        /// </summary>
        /// <returns></returns>
        public bool CompleteOfValidate(string strComputerID, ref string errtext)
        {
            if (NullValueOfValidate(strComputerID))
            {
                errtext = "计算机ID无效";
                return false;
            }

            return true;
        }
    }
}
