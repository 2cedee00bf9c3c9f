/*
 * Holds a hospital's name, alias and code, each an optional string.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医院信息
    /// </summary>
    public class IHDHospitalIndex
    {
        public string strHospital { get; set; }

        public string strHospital_Alias { get; set; }

        public string strHospital_Code { get; set; }
    }
}
