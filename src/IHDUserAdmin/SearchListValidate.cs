/*
 * Checks that a user ID and, in one overload, an application name are present. It stops at the
 * first empty one, returning false and a fixed message in errtext.
 */
namespace DataDeal.IHDUserAdmin
{
	public class SearchListValidate : BaseValidate
	{
		public bool CompleteOfValidate(string strUserID, string strAppName, ref string errtext)
		{
			if (NullValueOfValidate(strUserID))
			{
				errtext = "用户ID号无效";
				return false;
			}
			if (NullValueOfValidate(strAppName))
			{
				errtext = "应用程序名无效";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same as the overload above but checks only the user ID. errtext is left untouched on
		/// success.
		/// </summary>
		public bool CompleteOfValidate(string strUserID, ref string errtext)
		{
			if (NullValueOfValidate(strUserID))
			{
				errtext = "用户ID号无效";
				return false;
			}
			
			return true;
		}
	}
}
