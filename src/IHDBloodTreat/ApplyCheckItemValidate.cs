/*
 * Validators for blood-test queries and records: each returns false with a message in errtext when
 * a required value is missing, and true otherwise.
 */
namespace DataDeal.IHDBloodTreat
{
    using System.Text;


    public class ApplyCheckItemValidate : BaseValidate
    {
        /// <summary>
        /// A query needs at least one of apply number and patient ID; it fails only when both are
        /// missing.
        /// </summary>
        public bool CompleteOfValidate(EMRS.DataModel.IHDBloodTestQry clsBloodTestQry, ref string errtext)
        {
            StringBuilder strErrText = new StringBuilder();
            if (this.NullValueOfValidate(clsBloodTestQry))
            {
                errtext = "查询信息无效";
                return false;
            }
            if (this.NullValueOfValidate(clsBloodTestQry.strApplyNum) && this.NullValueOfValidate(clsBloodTestQry.strPatientID))
            {
                errtext = "申请单号和病人ID不能同时为空";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the record, then its apply number, then its check name, and reports only the
        /// first failure.
        /// </summary>
        public bool CompleteOfValidate(EMRS.DataModel.IHDPatBloodTest clsPatBloodTest, ref string errtext)
        {
            StringBuilder strErrText = new StringBuilder();
            if (this.NullValueOfValidate(clsPatBloodTest))
            {
                errtext = "血液检验信息无效";
                return false;
            }
            if (this.NullValueOfValidate(clsPatBloodTest.strApplyNum))
            {
                errtext = "申请单号无效";
                return false;
            }
            if (this.NullValueOfValidate(clsPatBloodTest.strCheckName))
            {
                errtext = "检验项目无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a bare apply number; errtext is left unchanged when validation passes.
        /// </summary>
        public bool CompleteOfValidate(string strApplyNum, ref string errtext)
        {
            StringBuilder strErrText = new StringBuilder();
            if (this.NullValueOfValidate(strApplyNum))
            {
                errtext = "申请单号无效";
                return false;
            }
            return true;
        }
    }
}
