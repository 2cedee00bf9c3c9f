/*
 * A plain record for one registered operation item; unlike the other operation records, its
 * operation number is a string, not an int.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 术式登记
    /// </summary>
    public class IHDOperationNamePerformed
    {
        public int? nItemNo { get; set; }

        public string strOperation { get; set; }

        public string strOperationCode { get; set; }

        public string strOperationNo { get; set; }

        public string strOperationScale { get; set; }

        public string strWoundGrade { get; set; }
    }
}
