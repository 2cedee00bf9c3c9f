/*
 * Holds the correspondence text for one patient visit and comparison group, keyed by
 * DiagComparingId.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAG_COMPARING: 病人诊断对照，一次住院一个对照组一行
    /// </summary>
    public class DiagComparing
    {
        public virtual DiagComparingId Id { get; set; }

        public virtual string DiagCorrespondence { get; set; }
    }
}
