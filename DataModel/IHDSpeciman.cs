/*
 * Row with a nullable serial number and string code, name, input code and department code.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 标本.
    /// </summary>
    public class IHDSpeciman
    {
        public int? nSerialNo { get; set; }

        public string strSpecimanCode { get; set; }

        public string strSpecimanName { get; set; }

        public string strInputCode { get; set; }

        public string strDeptCode { get; set; }
    }
}
