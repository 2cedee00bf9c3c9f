/*
 * Subclasses BaseValidate and adds no members, so it carries only the inherited validation.
 */
using ModelMapping;

namespace DataDeal.IHDADT
{
	public class DeptDictValidate : BaseValidate
	{
		public DeptDictValidate()
		{
		}
	}
}
