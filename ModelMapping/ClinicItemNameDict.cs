/*
 * Maps one CLINIC_ITEM_NAME_DICT row. The key is class plus name, so one ItemCode can appear under
 * several names.
 */
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_ITEM_NAME_DICT: 诊疗项目名称字典.
    /// </summary>
    public class ClinicItemNameDict
    {
        public virtual ClinicItemNameDictId Id { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual decimal? StdIndicator { get; set; }

        public virtual string InputCode { get; set; }
    }
}
