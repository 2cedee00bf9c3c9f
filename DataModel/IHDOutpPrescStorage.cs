/*
 * Dictionary entry for a dispensary, with its code, name and type, all strings.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方药房
    /// </summary>
    public class IHDOutpPrescStorage
    {
        public string strStorageCode { get; set; }

        public string strStorageName { get; set; }

        public string strStorageType { get; set; }
    }
}
