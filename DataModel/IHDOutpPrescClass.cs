/*
 * Dictionary entry for a prescription class, with its name, alias and memo, all strings.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方类别
    /// </summary>
    public class IHDOutpPrescClass
    {
        public string strPrescClass { get; set; }

        public string strPrescName { get; set; }

        public string strPrescAlias { get; set; }

        public string strMemo { get; set; }
    }
}
