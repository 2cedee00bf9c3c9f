/*
 * Maps one DISCHARGE_DISPOSITION_DICT row: a disposition's code, name and input code, with a
 * nullable serial number.
 */
namespace ModelMapping
{
    /// <summary>
    /// DISCHARGE_DISPOSITION_DICT
    /// </summary>
    public class DischargeDispositionDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DischargeDispositionCode { get; set; }

        public virtual string DischargeDispositionName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
