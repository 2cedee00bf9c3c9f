namespace EMRS.DataModel
{
    public enum IHDEnumPatientSource
    {
    }
}
