namespace EMRS.DataModel
{
    public enum IHDEnumOperationResultStatus
    {
    }
}
