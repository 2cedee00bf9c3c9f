namespace EMRS.DataModel
{
    /// <summary>
    /// How much the data layer logs (the LogLevel setting): Undefined logs nothing, and a higher
    /// value logs more.
    /// </summary>
    public enum eLogLevel
    {
        Undefined = 0
    }
}
