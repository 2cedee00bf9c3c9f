namespace EMRS.DataModel
{
    /// <summary>
    /// 消息提醒状态: 值为 MESSAGE_ALERT_STATE 的一位代码字符。
    /// </summary>
    public enum IHDEnumMessageAlertStatus
    {
    }
}
