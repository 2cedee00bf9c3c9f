/*
 * Wait number and patient ID; either one may be null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 删除待床病人的条件
    /// </summary>
    public class IHDWaitBedPatsDeleteQry
    {
        public int? nWaitNo { get; set; }

        public string strPatientId { get; set; }
    }
}
