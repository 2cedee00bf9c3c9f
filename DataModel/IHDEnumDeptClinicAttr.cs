namespace EMRS.DataModel
{
    public enum IHDEnumDeptClinicAttr
    {
    }
}
