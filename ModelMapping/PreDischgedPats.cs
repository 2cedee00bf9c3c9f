/*
 * Lists one patient due for discharge, with the expected discharge date and the time the row was
 * created.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// PRE_DISCHGED_PATS: 预出院病人
    /// </summary>
    public class PreDischgedPats
    {
        public virtual string PatientId { get; set; }

        public virtual DateTime? DischargeDateExpcted { get; set; }

        public virtual DateTime? CreateDateTime { get; set; }
    }
}
