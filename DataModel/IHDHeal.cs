/*
 * A dictionary entry with serial number, single-character code, name and input code.
 */
namespace EMRS.DataModel
{
    public class IHDHeal
    {
        public int? nSerialNO { get; set; }

        public char? chHealCode { get; set; }

        public string strHealName { get; set; }

        public string strInputCode { get; set; }
    }
}
