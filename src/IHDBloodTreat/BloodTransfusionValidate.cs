/*
 * Checks the inputs for a blood-use request before it is used: either a patient ID alone or a
 * whole IHDBloodTransfusion. On the first failed check each method sets errtext to a message and
 * returns false. On success it returns true and leaves errtext unchanged.
 */
using System.Text;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDBloodTreat
{
    public class BloodTransfusionValidate : BaseValidate
    {
        /// <summary>
        /// 录入用血申请单时对输入参数进行数据完整性检查
        /// </summary>
        /// <param name="strPatID"></param>
        /// <param name="errtext"></param>
        /// <returns>校验结果是否通过</returns>
        public bool CompleteOfValidate(string strPatID, ref string errtext)
        {
            StringBuilder errinfo = new StringBuilder();

            if (NullValueOfValidate(strPatID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 用血申请单数据完整性校验
        /// </summary>
        /// <param name="clsBloodTransfusion">用血申请单对象</param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDBloodTransfusion clsBloodTransfusion, ref string errtext)
        {
            StringBuilder errinfo = new StringBuilder();

            // Checks run in this order, so a null request is reported before any of its fields are
            // read.
            if(NullValueOfValidate(clsBloodTransfusion))
            {
                errtext = "用血申请单信息无效";
                return false;
            }
            else if(NullValueOfValidate(clsBloodTransfusion.strPatientId))
            {
                errtext = "病人ID号无效";
                return false;
            }
            else if(clsBloodTransfusion.nVisitId < 0 && clsBloodTransfusion.nVisitId!=null)
            {
                errtext = "病人住院号无效";
                return false;
            }

            return true;
        }
    }
}
