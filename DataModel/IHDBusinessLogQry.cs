/*
 * Declares an empty class with no criteria and no members.
 */
namespace EMRS.DataModel
{
    public class IHDBusinessLogQry
    {
    }
}
