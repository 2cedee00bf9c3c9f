namespace EMRS.DataModel
{
    /// <summary>
    /// 手术结果状态: the one-character code of OPERATION_RESULT_STATUS_DICT, read through GetCharValue;
    /// the DAOs also map status columns to members themselves (e.g. ACK_INDICATOR 1 to
    /// IHD_OPERATION_RESULT_COMPLETE). Nothing tells other codes, so the members are the codes '0' to '9' in order.
    /// </summary>
    public enum IHDEnumOperationResultStatus
    {
        NotUpdated = '0',
        NotArranged = '1',
        Arranged = '2',
        Scheduled = '3',
        Finished = '4',
        OnList = '5',
        IHD_OPERATION_RESULT_UNEXECUTED = '6',
        IHD_OPERATION_RESULT_COMPLETE = '7',
        IHD_OPERATION_RESULT_OPERATED = '8',
        strCode = '9'
    }
}
