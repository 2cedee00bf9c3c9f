/*
 * Maps one MEDICAL_QC_MSG row, whose four-part key lives in a separate MedicalQcMsgId object held
 * by Id.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// MEDICAL_QC_MSG: 病历质控信息，键为病人ID、住院次数、下达时间和质控信息代码
    /// </summary>
    public class MedicalQcMsg
    {
        public virtual MedicalQcMsgId Id { get; set; }

        public virtual decimal? MsgStatus { get; set; }

        public virtual DateTime? AskDateTime { get; set; }
    }
}
