/*
 * Declares no members; UsersPasswordValidater implements it as an empty type.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDBUserAgent
{
    public interface IUsersPasswordValidater
    {
    }
}
