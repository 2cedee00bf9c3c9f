namespace EMRS.DataModel
{
    public enum IHDEnumExamMode
    {
    }
}
