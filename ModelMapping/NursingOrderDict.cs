namespace ModelMapping
{
    /// <summary>
    /// NURSING_ORDER_DICT: 护理医嘱常用字典
    /// </summary>
    public class NursingOrderDict
    {
        public virtual decimal SerialNo { get; set; }
    }
}
