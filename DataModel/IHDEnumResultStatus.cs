namespace EMRS.DataModel
{
    /// <summary>
    /// 检查状态: the one-letter code of RESULT_STATUS (EXAM_MASTER, EXAM_MASTER_ITEMS). Nothing in
    /// the code names the codes; letters keep a code read as a character and read as text the same.
    /// </summary>
    public enum IHDEnumResultStatus
    {
        Nonperform = 'N',
        OrderStatus_Execute_Canceled2 = 'C'
    }
}
