/*
 * Subclasses BaseValidate with no added members, only an empty constructor.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOutDocOperation
{
	public class IHDOutpPrescStorageValidate : BaseValidate
	{
		public IHDOutpPrescStorageValidate()
		{
		}
	}
}
