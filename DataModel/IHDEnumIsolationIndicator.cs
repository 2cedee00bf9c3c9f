namespace EMRS.DataModel
{
    public enum IHDEnumIsolationIndicator
    {
    }
}
