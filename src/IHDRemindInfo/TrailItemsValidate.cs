using EMRS.DataModel;

namespace DataDeal.IHDRemindInfo
{
    /// <summary>
    /// Adds nothing to BaseValidate; it exists so the follow-up notes have their own validator type.
    /// </summary>
    public class TrailItemsValidate : BaseValidate
    {
        public TrailItemsValidate()
            : base()
        { }
    }
}
