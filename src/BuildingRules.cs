namespace DataDeal
{
    /// <summary>
    /// 楼宇字典的规则类: ICIHDDBIFDicts hands it out; nothing calls a member of it yet.
    /// </summary>
    public class BuildingRules : CIHDDBBase
    {
    }
}
