namespace EMRS.DataModel
{
    /// <summary>
    /// 拟行(已行)手术名称: one operation of a notice
    /// </summary>
    public class IHDOperationExecuted
    {
        public int? nItemNo { get; set; }

        public string strOperation { get; set; }
    }
}
