/*
 * Declares an IUserSessionValidater implementation with no members of its own.
 */
using EMRS.DataModel;


namespace DataDeal.IHDDBUserAgent
{
    public class UserSessionValidater : IUserSessionValidater
    {
        
    }
}
