/*
 * Maps one OPERATION_MASTER row: its patient, visit and operation key plus an optional start time.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OPERATION_MASTER: 手术主记录
    /// </summary>
    public class OperationMaster
    {
        public virtual OperationMasterId Id { get; set; }

        public virtual DateTime? StartDateTime { get; set; }
    }
}
