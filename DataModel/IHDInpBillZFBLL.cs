/*
 * Pairs a nullable double ratio, dZFBL, with a string flag, strSFYB; neither value is checked.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医保项目自负比例.
    /// </summary>
    public class IHDInpBillZFBLL
    {
        public double? dZFBL { get; set; }

        public string strSFYB { get; set; }
    }
}
