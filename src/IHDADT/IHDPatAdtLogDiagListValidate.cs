/*
 * Empty BaseValidate subclass whose only member is a constructor with no body.
 */
namespace DataDeal.IHDADT
{
    public class IHDPatAdtLogDiagListValidate : BaseValidate
    {
         public IHDPatAdtLogDiagListValidate()
        {
       
        }
    }
}
