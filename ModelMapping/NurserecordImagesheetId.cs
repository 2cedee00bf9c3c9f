/*
 * Five-part key of a nursing-sheet content row: patient, visit, record date, serial number and
 * sheet type. A new key holds 0 and DateTime.MinValue in its value parts until they are set.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of NURSERECORD_IMAGESHEET.
    /// </summary>
    public class NurserecordImagesheetId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual DateTime RecordDate { get; set; }

        public virtual decimal SerialNo { get; set; }

        public virtual decimal NurserecordType { get; set; }
    }
}
