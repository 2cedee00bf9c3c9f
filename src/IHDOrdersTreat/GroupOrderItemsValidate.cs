/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace DataDeal.IHDOrdersTreat
{
    public class GroupOrderItemsValidate
    {
        public GroupOrderItemsValidate()
        {
        }

    }
}
