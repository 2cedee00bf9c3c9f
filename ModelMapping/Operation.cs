/*
 * Maps one OPERATION row keyed by an OperationId of patient, visit and operation number. It
 * records the code, description, date, operator, assistants, anaesthesia, wound grade and healing,
 * mostly as strings.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OPERATION: 住院病人手术
    /// </summary>
    public class Operation
    {
        public virtual OperationId Id { get; set; }

        public virtual string AnaesthesiaMethod { get; set; }

        public virtual string AnesthesiaDoctor { get; set; }

        public virtual string FirstAssistant { get; set; }

        public virtual string Heal { get; set; }

        public virtual DateTime? OperatingDate { get; set; }

        public virtual string OperationCode { get; set; }

        public virtual string OperationDesc { get; set; }

        public virtual string Operator { get; set; }

        public virtual string SecondAssistant { get; set; }

        public virtual string WoundGrade { get; set; }
    }
}
