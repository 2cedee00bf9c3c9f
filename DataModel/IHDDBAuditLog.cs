/*
 * Declares the audit log row type, which carries no properties.
 */
namespace EMRS.DataModel
{
    public class IHDDBAuditLog
    {
    }
}
