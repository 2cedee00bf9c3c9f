/*
 * An empty query-criteria class for examinations; it declares no members to filter on.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatExamQry
    {
    }
}
