/*
 * Groups a bed record, one order and basic patient data; each starts as a new instance rather than
 * null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 在院病人的床位、基本信息及其医嘱
    /// </summary>
    public class IHDDocOrderPatInfo
    {
        public IHDBedInfo clsBedInfo { get; set; } = new IHDBedInfo();
        public IHDDocOrder clsDocOrder { get; set; } = new IHDDocOrder();
        public IHDPatBasicInfo clsPatBasicInfo { get; set; } = new IHDPatBasicInfo();
    }
}
