namespace ModelMapping
{
    /// <summary>
    /// 心电测量数据路径 ECG_PATH_DATA
    /// </summary>
    public class EcgPathData
    {
        public virtual EcgPathDataId Id { get; set; }
    }
}
