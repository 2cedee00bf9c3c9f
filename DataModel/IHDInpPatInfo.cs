/*
 * Holds a patient's id, number, name, charge type and department name, plus a nullable double
 * dPrepaments, all as plain auto-properties with no checks.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 在院病人基本信息
    /// </summary>
    public class IHDInpPatInfo
    {
        public string strPatientId { get; set; }
        public int? nInpNo { get; set; }
        public string strName { get; set; }
        public string strChargeType { get; set; }
        public double? dPrepaments { get; set; }
        public string strDeptName { get; set; }
    }
}
