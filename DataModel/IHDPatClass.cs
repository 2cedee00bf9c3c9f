/*
 * A property bag for one patient-class entry: a code character, serial number, input code and
 * name.
 */
namespace EMRS.DataModel
{
    public class IHDPatClass
    {
        public char? chPatClass { get; set; }

        public int? nSerialNo { get; set; }

        public string strInputCode { get; set; }

        public string strPatClassName { get; set; }
    }
}
