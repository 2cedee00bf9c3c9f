namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱状态: the one-character code of ORDER_STATUS ('1' 新开, '2' 执行, '3' 停止), each member's value its character.
    /// </summary>
    public enum IHDEnumOrderStatus
    {
        New = '1'
    }
}
