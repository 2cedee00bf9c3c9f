/*
 * Declares LANNEVELPatExam, a class with no properties or methods.
 */
namespace EMRS.DataModel
{
    public class LANNEVELPatExam
    {
    }
}
