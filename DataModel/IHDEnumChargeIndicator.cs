namespace EMRS.DataModel
{
    public enum IHDEnumChargeIndicator
    {
    }
}
