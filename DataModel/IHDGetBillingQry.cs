/*
 * Filter for billing items by clinic item class, item code and name.
 */
namespace EMRS.DataModel
{
    public class IHDGetBillingQry
    {
        public IHDEnumClinicItemClass? eClinicItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }
    }
}
