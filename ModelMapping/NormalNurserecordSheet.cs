namespace ModelMapping
{
    /// <summary>
    /// NORMAL_NURSERECORD_SHEET: 一般护理记录单，一行一条记录
    /// </summary>
    public class NormalNurserecordSheet
    {
        public virtual decimal SerialNo { get; set; }
    }
}
