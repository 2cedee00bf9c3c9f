/*
 * A typed List of IHDDBAuditLog rows that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDDBAuditLogList : List<IHDDBAuditLog>
    {
    }
}
