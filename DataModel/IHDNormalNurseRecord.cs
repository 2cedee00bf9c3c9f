/*
 * Holds one nursing record for a patient visit as free-text strings: history, vital signs,
 * consciousness, diet, skin, limbs, senses, excretion, infusion and drainage, posture, patient
 * class and type, and further descriptions. Only the visit id and the print indicator are numeric,
 * and both are nullable. Every other observation is an unvalidated string.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 一般护理记录
    /// </summary>
    public class IHDNormalNurseRecord
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public string strAlergyRecord { get; set; }

        public string strAnamnesis { get; set; }

        /// <summary>
        /// Blood pressure, pulse, respiration and temperature are strings, so any numeric check or
        /// chart must parse them first; for example, a pressure written as 120/80 is not a single
        /// number.
        /// </summary>
        public string strBloodPressure { get; set; }

        public string strBrow { get; set; }

        public string strConsciousness { get; set; }

        public string strCultrueLevel { get; set; }

        public string strDiction { get; set; }

        public string strDietaryPattern { get; set; }

        public string strDrainageTube { get; set; }

        public string strExactBody { get; set; }

        public string strExcretionDefecation { get; set; }

        public string strExcretionUrine { get; set; }

        public string strIntravenousInfusion { get; set; }

        public string strLimbs { get; set; }

        public string strNutritionalStatus { get; set; }

        public string strOther { get; set; }

        public string strPatientClass { get; set; }

        public string strPosture { get; set; }

        /// <summary>
        /// The print indicator is a raw int?, unlike the enum-typed print indicator in
        /// IHDLabTestApply, so this class does not fix which values it accepts.
        /// </summary>
        public int? nPrintIndicator { get; set; }

        public string strPulse { get; set; }

        public string strRespire { get; set; }

        public string strSensory { get; set; }

        public string strSkinDamaged { get; set; }

        public string strSkin { get; set; }

        public string strTemperature { get; set; }

        public string strPatientType { get; set; }

        /// <summary>
        /// These Description and Body strings sit beside the base fields of the same topic, such as
        /// strLimbs, strSensory and strDrainageTube, as separate values; nothing combines them.
        /// </summary>
        public string strLimbsBody { get; set; }

        public string strSensoryDescription { get; set; }

        public string strExcretionDefecationDescription { get; set; }

        public string strExcretionUrineDescription { get; set; }

        public string strIntravenousInfusionBody { get; set; }

        public string strDrainageTubeDescription { get; set; }
    }
}
