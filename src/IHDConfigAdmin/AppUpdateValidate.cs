/*
 * Declares AppUpdateValidate as a BaseValidate with no members of its own.
 */
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    public class AppUpdateValidate : BaseValidate
    {
	}
}
