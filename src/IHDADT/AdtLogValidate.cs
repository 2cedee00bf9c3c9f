/*
 * Completeness checks for patient state-change records, built on BaseValidate's
 * NullValueOfValidate overloads, which here return true when a value counts as missing. Each
 * method tests its fields in a fixed order and stops at the first failure, writing one message
 * into errtext and returning false. errtext is written only on failure, so on success the caller's
 * string keeps its previous value. The insert check and the record-based delete check need the
 * same six fields; the two query checks need fewer.
 */
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 病人状态动作的完备性验证
    /// </summary>
    public class AdtLogValidate : BaseValidate
    {
        /// <summary>
        /// 插入病人状态动作时的完备性验证
        /// </summary>
        /// <param name="clsPatAdtLog">病人状态动作</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDPatAdtLog clsPatAdtLog, ref string errtext)
        {
            // The whole record is tested first, so the field reads below run only after it has
            // passed.
            if (NullValueOfValidate(clsPatAdtLog))
            {
                errtext = "病人状态动作信息无效";
                return false;
            }
            // Only the first failure is reported: a record that lacks both a patient ID and a ward
            // code yields only the patient-ID message.
            if (NullValueOfValidate(clsPatAdtLog.strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            // Visit number, log time and action go through BaseValidate overloads for their own
            // types, so what counts as invalid for them is decided there.
            if (NullValueOfValidate(clsPatAdtLog.nVisitID))
            {
                errtext = "就诊次序号无效";
                return false;
            }
            if (NullValueOfValidate(clsPatAdtLog.strWardCode))
            {
                errtext = "病区编码无效";
                return false;
            }
            if (NullValueOfValidate(clsPatAdtLog.dtLogDateTime))
            {
                errtext = "动作时间无效";
                return false;
            }
            if (NullValueOfValidate(clsPatAdtLog.eAction))
            {
                errtext = "状态动作无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除病人状态动作时的完备性验证：记录的各键值须齐备
        /// </summary>
        /// <param name="clsPatAdtLog">病人状态动作</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate1(IHDPatAdtLog clsPatAdtLog, ref string errtext)
        {
            // Deletion requires exactly the same six fields as insertion.
            return CompleteOfValidate(clsPatAdtLog, ref errtext);
        }

        /// <summary>
        /// 按病人、就诊次序号和状态动作查询时的完备性验证
        /// </summary>
        /// <param name="strPatientID">病人流水号</param>
        /// <param name="nVisitID">就诊次序号</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate1(string strPatientID, int nVisitID, IHDEnumPatStatusChgList eListAction, ref string errtext)
        {
            // nVisitID is accepted here without any check, unlike in the record-based validation.
            if (NullValueOfValidate(strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            if (NullValueOfValidate(eListAction))
            {
                errtext = "状态动作列表无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按病区、科室和状态动作查询时的完备性验证
        /// </summary>
        /// <param name="strWardCode">病区编码</param>
        /// <param name="strDeptCode">科室编码</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(string strWardCode, string strDeptCode, IHDEnumPatStatusChgList eListAction, ref string errtext)
        {
            // Ward code, department code and action list are all required; they are tested in that
            // order.
            if (NullValueOfValidate(strWardCode))
            {
                errtext = "病区编码无效";
                return false;
            }
            if (NullValueOfValidate(strDeptCode))
            {
                errtext = "科室编码无效";
                return false;
            }
            if (NullValueOfValidate(eListAction))
            {
                errtext = "状态动作列表无效";
                return false;
            }
            return true;
        }
    }
}
