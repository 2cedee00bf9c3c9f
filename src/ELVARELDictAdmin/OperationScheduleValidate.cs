/*
 * Reports whether an operation-schedule note list was supplied: true for any non-null list,
 * including one with no entries.
 */
using System.Collections.Generic;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class OperationScheduleValidate
    {
        public bool NullValueOfValidate(List<string> strListNote)
        {
            if (strListNote == null) return false;
            else return true;
        }
    }
}
