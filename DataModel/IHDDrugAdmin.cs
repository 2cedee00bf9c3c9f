/*
 * Holds one drug administration entry: serial number, code, name and input code.
 */
namespace EMRS.DataModel
{
    public class IHDDrugAdmin
    {
        public int? nSerialNo { get; set; }

        public string strAdministrationCode { get; set; }

        public string strAdministrationName { get; set; }

        public string strInputCode { get; set; }
    }
}
