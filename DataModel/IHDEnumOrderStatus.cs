namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱状态: the value of a member is the character of the one-letter ORDER_STATUS code, such as '2'
    /// ('1' 新开, '2' 执行, '3' 停止).
    /// </summary>
    public enum IHDEnumOrderStatus
    {
        New = '1'
    }
}
