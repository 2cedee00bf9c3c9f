using System;
namespace ModelMapping
{
    /// <summary>
    /// PAT_MASTER_INDEX: 病人主索引，键为病人ID
    /// </summary>
    public class PatMasterIndex
    {
        public virtual string PatientId { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual string InpNo { get; set; }

        public virtual string UnitInContract { get; set; }

        public virtual string ChargeType { get; set; }
    }
}
