namespace EMRS.DataModel
{
    /// <summary>
    /// 临时医嘱药品配伍.
    /// </summary>
    public class IHDDrugMixedInfo
    {
    }
}
