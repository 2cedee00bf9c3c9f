/*
 * Pairs a nullable IHDEnumRightItem and class ID with a three-state validity flag.
 */
namespace EMRS.DataModel
{
    public class IHDRightOfUserInfo
    {
        public IHDEnumRightItem? eRightID { get; set; }

        public string strClassID { get; set; }

        public bool? bValid { get; set; }
    }
}
