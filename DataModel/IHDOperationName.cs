/*
 * A plain record naming one operation of a patient visit, keyed by patient ID, visit ID, operation
 * ID and operation number, with its code, scale and wound grade.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术名称
    /// </summary>
    public class IHDOperationName
    {
        public int? nOperationNo { get; set; }

        public int? nOperID { get; set; }

        public int? nVisitID { get; set; }

        public string strOperation { get; set; }

        public string strOperationCode { get; set; }

        public string strOperatonScale { get; set; }

        public string strPatientID { get; set; }

        public string strWoundGrade { get; set; }
    }
}
