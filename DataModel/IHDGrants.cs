/*
 * Pairs an application name with the capability granted to it.
 */
namespace EMRS.DataModel
{
    public class IHDGrants
    {
        public IHDEnumAppGranted? eCapability { get; set; }

        public string strApplication { get; set; }
    }
}
