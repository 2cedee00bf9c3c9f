/*
 * Completeness checks for transfer records and related requests; each returns false with a message
 * in errtext at the first missing value. CompleteOfValidate1 holds the shared record check:
 * record, patient ID and visit number. The single-record overload adds the admission time on top
 * of that, and the old/new pair overload runs it on both records. The doctor-update overload and
 * the bare-ID overload test only their scalar arguments.
 */
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 病人转科记录的完备性验证
    /// </summary>
    public class TransferValidate : BaseValidate
    {
        /// <summary>
        /// 转科记录的完备性验证：病人ID、就诊次序号和入科时间须齐备
        /// </summary>
        /// <param name="clsPatTransferInfo">转科记录</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDPatTransferInfo clsPatTransferInfo, ref string errtext)
        {
            // Reusing CompleteOfValidate1 keeps the ID and visit-number messages identical between
            // the query check and the full record check.
            if (!CompleteOfValidate1(clsPatTransferInfo, ref errtext))
            {
                return false;
            }
            if (NullValueOfValidate(clsPatTransferInfo.dtAdmissionDateTime))
            {
                errtext = "入科时间无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更新转科记录前后两条信息的完备性验证
        /// </summary>
        /// <param name="clsOldPatTransferInfo">原转科记录</param>
        /// <param name="clsNewPatTransferInfo">新转科记录</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDPatTransferInfo clsOldPatTransferInfo, IHDPatTransferInfo clsNewPatTransferInfo, ref string errtext)
        {
            // && short-circuits, so when the old record fails the new one is not checked. errtext
            // then describes only the first failure, which may belong to either record.
            return CompleteOfValidate(clsOldPatTransferInfo, ref errtext) && CompleteOfValidate(clsNewPatTransferInfo, ref errtext);
        }

        /// <summary>
        /// 更新主治医生时的完备性验证
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <param name="nVisitId">就诊次序号</param>
        /// <param name="strDoctorInCharge">主治医生</param>
        /// <param name="strDeptInCharge">医生所在科室</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(string strPatientId, int? nVisitId, string strDoctorInCharge, string strDeptInCharge, ref string errtext)
        {
            // The patient ID is tested before the visit number, so when both are missing the
            // message names the patient ID.
            if (NullValueOfValidate(strPatientId))
            {
                errtext = "病人ID号无效";
                return false;
            }
            if (NullValueOfValidate(nVisitId))
            {
                errtext = "就诊次序号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 查询转科记录时的完备性验证：病人ID和就诊次序号须齐备
        /// </summary>
        /// <param name="clsPatTransferInfo">转科记录</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate1(IHDPatTransferInfo clsPatTransferInfo, ref string errtext)
        {
            // The record itself is tested first, so its properties are never read through a null
            // reference.
            if (NullValueOfValidate(clsPatTransferInfo))
            {
                errtext = "转科记录信息无效";
                return false;
            }
            if (NullValueOfValidate(clsPatTransferInfo.strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            if (NullValueOfValidate(clsPatTransferInfo.nVisitID))
            {
                errtext = "就诊次序号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 完备性验证
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(string strPatientID, ref string errtext)
        {
            // Same ID check and message as the other overloads, for callers that hold only a
            // patient ID.
            if (NullValueOfValidate(strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }
    }
}
