namespace EMRS.DataModel
{
    public enum IHDEnumPatExamAppoPriIndi
    {
    }
}
