namespace EMRS.DataModel
{
    public enum IHDEnumNursingClass
    {
    }
}
