namespace ModelMapping
{
    /// <summary>
    /// DISEASE_DICT: 疾病模板（科室、疾病、症状）
    /// </summary>
    public class DiseaseDict
    {
        public virtual DiseaseDictId Id { get; set; }
    }
}
