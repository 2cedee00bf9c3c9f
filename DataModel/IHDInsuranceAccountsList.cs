using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人医保账户列表
    /// </summary>
    public class IHDInsuranceAccountsList : List<IHDInsuranceAccounts>
    {
    }
}
