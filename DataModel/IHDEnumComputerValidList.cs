using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 电脑验证方式
    /// </summary>
    public enum IHDEnumComputerValid
    {
        UserName,
        CA
    }

    /// <summary>
    /// The ways of validating a computer that a policy value such as "UserName|CA" names.
    /// </summary>
    public class IHDEnumComputerValidList : List<IHDEnumComputerValid>
    {
    }
}
