namespace ModelMapping
{
    /// <summary>
    /// 性别字典 SEX_DICT
    /// </summary>
    public class SexDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string SexCode { get; set; }

        public virtual string SexName { get; set; }
    }
}
