/*
 * A plain record for one dictionary entry of an operation item, with a data type, a reference
 * serial number and two media-and-path pairs.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术项目自带器械网络字典
    /// </summary>
    public class IHDOperationItemData
    {
        /// <summary>
        /// A nullable long, so an entry whose serial number was not set holds null rather than
        /// zero.
        /// </summary>
        public long? lSerialNo { get; set; }

        public string strDataType { get; set; }

        public string strDicomMoDality { get; set; }

        public string strFilterScheduleId { get; set; }

        public string strFirstMedia { get; set; }

        public string strFirstPath { get; set; }

        public string strRefSerialNo { get; set; }

        public string strSecondMedia { get; set; }

        public string strSecondPath { get; set; }
    }
}
