/*
 * Maps a drug name row: a composite key plus one flag string.
 */
namespace ModelMapping
{
    /// <summary>
    /// DRUG_NAME_DICT
    /// </summary>
    public class DrugNameDict
    {
        public virtual DrugNameDictId Id { get; set; }

        public virtual string YbapplyFlag { get; set; }
    }
}
