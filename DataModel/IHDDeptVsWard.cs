/*
 * Pairs a department code and name with a ward code and name.
 */
namespace EMRS.DataModel
{
    public class IHDDeptVsWard
    {
        public string DeptCode { get; set; }

        public string DeptName { get; set; }

        public string WardCode { get; set; }

        public string WardName { get; set; }
    }
}
