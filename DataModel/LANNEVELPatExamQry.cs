/*
 * Declares LANNEVELPatExamQry, a class with no properties or methods.
 */
namespace EMRS.DataModel
{
    public class LANNEVELPatExamQry
    {
    }
}
