/*
 * Persistent class for one patient-transfer row: a composite TransferId key, four string fields
 * and one nullable discharge time, all virtual so NHibernate can proxy them.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// TRANSFER: 病人转科记录
    /// </summary>
    public class Transfer
    {
        public virtual TransferId Id { get; set; }

        public virtual string DeptStayed { get; set; }

        public virtual string DeptTransferedTo { get; set; }

        public virtual DateTime? DischargeDateTime { get; set; }

        public virtual string DoctorDept { get; set; }

        public virtual string DoctorInCharge { get; set; }
    }
}
