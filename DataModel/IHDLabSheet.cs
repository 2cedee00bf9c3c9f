/*
 * Three strings: a lab sheet id, a class name and strPerformedBy.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 检验单据类型.
    /// </summary>
    public class IHDLabSheet
    {
        public string strLabSheetId { get; set; }

        public string strClassName { get; set; }

        public string strPerformedBy { get; set; }
    }
}
