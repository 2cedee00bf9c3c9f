using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 注释：业务规则定义
    /// </summary>
    public class UsersPasswordValidater : IUsersPasswordValidater
    {
    }
}
