/*
 * Adds two checks that fail when NullValueOfValidate rejects the string, setting errtext to a
 * message for the caller.
 */
namespace DataDeal.LANNEVELUserAdmin
{
    public class UsersValidate : BaseValidate
    {
        /// <summary>
        /// 数据库用户验证
        /// </summary>
        public bool CompleteOfValidate(string strDbuser, ref string errtext)
        {
            if (NullValueOfValidate(strDbuser))
            {
                // errtext is written only on failure; on success it keeps whatever the caller
                // passed.
                errtext = "数据库用户无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 科室代码验证
        /// </summary>
        public bool CompleteOfValidate1(string strDeptCode, ref string errtext)
        {
            if (NullValueOfValidate(strDeptCode))
            {
                errtext = "科室代码无效";
                return false;
            }
            return true;
        }
    }
}
