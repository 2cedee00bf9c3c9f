/*
 * Storage entry that pairs a code, a name and a type string.
 */
namespace EMRS.DataModel
{
    public class IHDDrugStorage
    {
        public string strStorageCode { get; set; }

        public string strStorageName { get; set; }

        public string strStorageType { get; set; }
    }
}
