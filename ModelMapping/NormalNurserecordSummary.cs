/*
 * Holds the general nursing summary of one patient visit, keyed by a NormalNurserecordSummaryId of
 * patient and visit. Almost every observation, from vital signs to skin and excretion, is stored
 * as free text, so no unit or range is enforced. Several observations come as a pair of a main
 * field and a description or body field.
 */
namespace ModelMapping
{
    /// <summary>
    /// NORMAL_NURSERECORD_SUMMARY: 一般护理记录，一个病人一次住院一行
    /// </summary>
    public class NormalNurserecordSummary
    {
        public virtual NormalNurserecordSummaryId Id { get; set; }

        public virtual string AlergyRecord { get; set; }

        public virtual string Anamnesis { get; set; }

        /// <summary>
        /// Blood pressure, pulse, respiration and temperature are strings, so a value such as
        /// 120/80 is kept exactly as entered and must be parsed before any arithmetic.
        /// </summary>
        public virtual string BloodPressure { get; set; }

        public virtual string Brow { get; set; }

        public virtual string Consciousness { get; set; }

        public virtual string CultureLevel { get; set; }

        public virtual string Diction { get; set; }

        public virtual string DietaryPattern { get; set; }

        public virtual string DrainageTube { get; set; }

        public virtual string ExactBody { get; set; }

        public virtual string ExcretionDefecation { get; set; }

        public virtual string ExcretionUrine { get; set; }

        public virtual string IntravenousInfusion { get; set; }

        public virtual string Limbs { get; set; }

        public virtual string NutritionalStatus { get; set; }

        public virtual string Other { get; set; }

        public virtual string PatientClass { get; set; }

        public virtual string Posture { get; set; }

        /// <summary>
        /// This is the only non-text column besides the key, and it is nullable.
        /// </summary>
        public virtual decimal? PrintIndicator { get; set; }

        public virtual string Pulse { get; set; }

        public virtual string Respire { get; set; }

        public virtual string Sensory { get; set; }

        public virtual string SkinDamaged { get; set; }

        public virtual string Skin { get; set; }

        public virtual string Temperature { get; set; }

        public virtual string PatientType { get; set; }

        public virtual string LimbsBody { get; set; }

        public virtual string SensoryDescription { get; set; }

        public virtual string ExcretionDefecationDescp { get; set; }

        public virtual string ExcretionUrineDescription { get; set; }

        public virtual string IntravenousInfusionBody { get; set; }

        public virtual string DrainageTubeDescription { get; set; }
    }
}
