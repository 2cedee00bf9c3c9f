/*
 * Maps one OUTP_DOCTOR_ASSISTANT row, where VisitNo is int? while the outpatient key classes type
 * it decimal?.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_DOCTOR_ASSISTANT: 病人门诊医嘱临时信息；键为 IdX
    /// </summary>
    public class OutpDoctorAssistant
    {
        public virtual OutpDoctorAssistantId IdX { get; set; }

        public virtual int? VisitNo { get; set; }

        public virtual DateTime? VisitDate { get; set; }
    }
}
