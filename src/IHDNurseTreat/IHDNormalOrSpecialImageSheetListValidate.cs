namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// Adds no members; all validation behaviour comes from BaseValidate.
    /// </summary>
    public class IHDNormalOrSpecialImageSheetListValidate:BaseValidate
    {
        public IHDNormalOrSpecialImageSheetListValidate() { }
    }
}
