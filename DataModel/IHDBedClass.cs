/*
 * One bed class entry: a code, a name, an input code and an optional serial number.
 */
namespace EMRS.DataModel
{
    public class IHDBedClass
    {
        public int? nSerialNo { get; set; }

        public string strBedClassCode { get; set; }

        public string strBedClassName { get; set; }

        public string strInputCode { get; set; }
    }
}
