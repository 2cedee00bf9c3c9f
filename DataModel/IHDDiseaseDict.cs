/*
 * Holds one disease template for a department: the disease and its symptom text.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 疾病模板（病历模板）
    /// </summary>
    public class IHDDiseaseDict
    {
        public string strDeptCode { get; set; }

        public string strDisease { get; set; }

        public string strSymptom { get; set; }
    }
}
