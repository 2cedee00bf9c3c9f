/*
 * Grant flag where NotGranted is 0 and Granted is 1, so default(IHDEnumAppGranted) is NotGranted.
 */
namespace EMRS.DataModel
{
    public enum IHDEnumAppGranted
    {
        NotGranted = 0,
        Granted = 1
    }
}
