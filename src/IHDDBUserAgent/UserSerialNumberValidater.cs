/*
 * Implements IUserSerialNumberValidater with only a parameterless constructor and no other
 * members.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDBUserAgent
{
    public class UserSerialNumberValidater : IUserSerialNumberValidater
    {
        public UserSerialNumberValidater()
        { }
    }
}
