/*
 * One clinic label with its department and a time description.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 号别.
    /// </summary>
    public class IHDClinicIndex
    {
        public string strClinicLabel { get; set; }

        public string strClinicDept { get; set; }

        public string strTimeDesc { get; set; }
    }
}
