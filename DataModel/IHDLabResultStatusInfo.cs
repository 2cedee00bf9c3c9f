/*
 * Pairs a test number string with a nullable IHDEnumResultStatus value.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检验单状态
    /// </summary>
    public class IHDLabResultStatusInfo
    {
        public IHDEnumResultStatus? eResultStatus { get; set; }

        public string strTestNo { get; set; }
    }
}
