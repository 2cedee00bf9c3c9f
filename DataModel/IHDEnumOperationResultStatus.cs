namespace EMRS.DataModel
{
    /// <summary>
    /// 手术结果状态: the DAOs map the status columns to members themselves (e.g. ACK_INDICATOR 1 to IHD_OPERATION_RESULT_COMPLETE); nothing tells other values, so the members are numbered in order.
    /// </summary>
    public enum IHDEnumOperationResultStatus
    {
        NotUpdated = 0,
        NotArranged = 1,
        Arranged = 2,
        Scheduled = 3,
        Finished = 4,
        OnList = 5,
        IHD_OPERATION_RESULT_UNEXECUTED = 6,
        IHD_OPERATION_RESULT_COMPLETE = 7,
        IHD_OPERATION_RESULT_OPERATED = 8,
        strCode = 9
    }
}
