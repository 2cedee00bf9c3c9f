/*
 * Declares a user validator with only a parameterless constructor.
 */
using DataDeal;

namespace DataDeal.IHDDBUserAgent
{
    public class UsersValidater : IUsersValidater
    {
        public UsersValidater()
            : base()
        {
        }
    }
}
