/*
 * A numbered payment-way entry with a name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDMedicalPayWay
    {
        public int? nSerialNo { get; set; }

        public string strPayWayName { get; set; }

        public string strInputCode { get; set; }
    }
}
