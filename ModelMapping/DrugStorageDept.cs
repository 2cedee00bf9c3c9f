namespace ModelMapping
{
    /// <summary>
    /// DRUG_STORAGE_DEPT
    /// </summary>
    public class DrugStorageDept
    {
        public virtual string StorageCode { get; set; }

        public virtual string StorageName { get; set; }

        public virtual string StorageType { get; set; }
    }
}
