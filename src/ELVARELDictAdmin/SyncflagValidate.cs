/*
 * Checks an application name argument, returning true when it has content and false when it is
 * null or empty.
 */
using EMRS.DataModel;
using System.Windows.Forms;
namespace DataDeal.ELVARELDictAdmin
{
    public class SyncflagValidate
    {
        //验证覆盖的名有没有

        public bool NullValueOfValidate(string strAppName)
        {
            if (string.IsNullOrEmpty(strAppName))
                return false;
            else
                return true;
        }
    }
}
