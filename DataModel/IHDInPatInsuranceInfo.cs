/*
 * An inpatient visit's payment summary by patient id, visit and name. It holds prepayments and
 * total charges, plus amounts split across account, fund, insured and dPayWay, each a nullable
 * double.
 */
namespace EMRS.DataModel
{
    public class IHDInPatInsuranceInfo
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public string strDeptName { get; set; }

        public double? dPrepayments { get; set; }

        public double? dPayFromAccount { get; set; }

        public double? dPayFromFund { get; set; }

        public double? dPayFromInsured { get; set; }

        public double? dPayWay { get; set; }

        public double? dTotalCharges { get; set; }
    }
}
