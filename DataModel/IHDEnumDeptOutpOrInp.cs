namespace EMRS.DataModel
{
    public enum IHDEnumDeptOutpOrInp
    {
    }
}
