/*
 * A patient identity category: one-character code, display name, input code, serial number, and
 * military and priority indicators.
 */
namespace EMRS.DataModel
{
    public class IHDIdentity
    {
        public char? chIdentityCode { get; set; }

        public IHDEnumMilitaryIndicator? eMilitaryIndicator { get; set; }

        public IHDEnumPriorityIndicator? ePriorityIndicator { get; set; }

        public int? nSerialNo { get; set; }

        public string strIdentityName { get; set; }

        public string strInputCode { get; set; }
    }
}
