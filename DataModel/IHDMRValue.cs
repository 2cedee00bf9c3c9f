/*
 * A coded entry with the same shape as IHDMRQuality: a serial number, a char? code, a name and an
 * input code.
 */
namespace EMRS.DataModel
{
    public class IHDMRValue
    {
        public int? nSerialNO { get; set; }

        public char? chMRValueCode { get; set; }

        public string strMrValueName { get; set; }

        public string strInputCode { get; set; }
    }
}
