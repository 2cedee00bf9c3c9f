/*
 * Checks that the input for the patient-transfer list is complete. One CompleteOfValidate overload
 * checks a bare patient ID, and the other checks a transfer record and then its patient ID, both
 * through NullValueOfValidate from BaseValidate. Each overload returns false on the first failed
 * check and puts a message in errtext; on success it returns true and leaves errtext as it was.
 */
using System.Text;
using ModelMapping;
using NHibernate;
using System.Xml.Serialization;
using EMRS.DataModel;
using NHibernate.Criterion;


namespace DataDeal.IHDADT
{
    /// <summary>
    /// 转科患者列表验证类
    /// </summary>
    public class PatsInTransferringValidate : BaseValidate
    {
        /// <summary>
        /// 转科记录信息完整性检查
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(string strPatientID, ref string errtext)
        {
            StringBuilder strMsg = new StringBuilder();

            if (NullValueOfValidate(strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转科记录信息完整性检查
        /// </summary>
        /// <param name="clsPatsInTransferring"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDPatsInTransferring clsPatsInTransferring, ref string errtext)
        {
            StringBuilder strMsg = new StringBuilder();

            // The record is checked before its patient ID, so strPatientID is read only after the
            // record itself has passed.
            if (NullValueOfValidate(clsPatsInTransferring))
            {
                errtext = "转科记录信息无效";
                return false;
            }
            if (NullValueOfValidate(clsPatsInTransferring.strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }
    }
}
