using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
	/// <summary>
	/// instruction：UpdateHistory
	/// </summary>
	public class UpdateHistoryValidate:BaseValidate
	{		
	}
}
