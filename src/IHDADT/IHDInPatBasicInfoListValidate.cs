/*
 * Empty BaseValidate subclass whose only member is a constructor with no body.
 */
namespace DataDeal.IHDADT
{
    public class IHDInPatBasicInfoListValidate:BaseValidate
    {
        public IHDInPatBasicInfoListValidate()
        {
        
        }

    }
}
