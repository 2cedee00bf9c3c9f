using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// Class NormalNurserecordSheetValidate.
    /// </summary>
    public class NormalNurserecordSheetValidate : BaseValidate
    {
    }
}
