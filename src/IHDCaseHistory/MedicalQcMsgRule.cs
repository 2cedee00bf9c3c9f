/*
 * Updates quality-control message records through an injected DAO. UpdateMedicalQCMSG first checks
 * the incoming entity for its required fields. It then loads every stored message that matches the
 * entity's issued time, patient, visit and message code. It copies the new status and ask time
 * onto each match and saves each one with its own Update call. Any failure, including a rejected
 * argument, is logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;

using ModelMapping;
using EMRS.DataModel;
using System.Collections;
using DataDeal;
namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历质控信息实现类
    /// </summary>
    public class MedicalQcMsgRule : CIHDDBBase, IMedicalQcMsgRule, IValidatenable<IMedicalQcMsgValidater>
    {
        /// <summary>
        /// 病历质控信息DAO
        /// </summary>
        private IMedicalQcMsgDAO _dao = null;
        /// <summary>
        /// 病历质控信息验证器
        /// </summary>
        private IMedicalQcMsgValidater _validater = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">病历质控信息DAO</param>
        public MedicalQcMsgRule(IMedicalQcMsgDAO dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">病历质控信息DAO</param>
        /// <param name="validateClass">病历质控信息验证器</param>
        public MedicalQcMsgRule(IMedicalQcMsgDAO dao, IMedicalQcMsgValidater validateClass)
            : this(dao)
        {
            _validater = validateClass;
        }

        #region IMedicalQcMsgRule 成员

        /// <summary>
        /// 设置有效性检查
        /// </summary>
        public void SetValidate(IMedicalQcMsgValidater validateClass)
        {
            _validater = validateClass;

        }

        #endregion

        #region IMedicalQcMsgRule 成员


        /// <summary>
        /// 更新质控信息
        /// </summary>
        /// <param name="clsMedicalQCMSG">门诊医生工作站质控信息实体类</param>
        /// <returns>更新成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int UpdateMedicalQCMSG(EMRS.DataModel.IHDMedicalQCMSG clsMedicalQCMSG)
        {
            int nRtn = 0;
            try
            {
                // Each required field is checked before any database access. A missing field
                // throws CIHDDBInvalidParamExp naming that field, and the catch below wraps it in
                // CIHDDBException. The ask time is required even though it is not part of the
                // lookup, because it is written onto every match.
                if (clsMedicalQCMSG == null) throw new CIHDDBInvalidParamExp("clsMedicalQCMSG");
                if (clsMedicalQCMSG.dtAskDateTime == null) throw new CIHDDBInvalidParamExp("clsMedicalQCMSG.dtAskDateTime");
                if (clsMedicalQCMSG.dtIssuedDateTime == null) throw new CIHDDBInvalidParamExp("clsMedicalQCMSG.dtIssuedDateTime");
                if (clsMedicalQCMSG.nVisitId == null) throw new CIHDDBInvalidParamExp("clsMedicalQCMSG.nVisitId");
                if (clsMedicalQCMSG.strQCMSGCode == null || clsMedicalQCMSG.strQCMSGCode == string.Empty) throw new CIHDDBInvalidParamExp("clsMedicalQCMSG.strQCMSGCode");
                if (clsMedicalQCMSG.strPatientId == null || clsMedicalQCMSG.strPatientId == string.Empty) throw new CIHDDBInvalidParamExp("clsMedicalQCMSG.strPatientId");

                // These four keys are the lookup filter for _dao.Load. The ask time and status are
                // left out of it because they are the values being changed.
                Dictionary<string, Object> dicParam = new Dictionary<string, object>();
                dicParam.Add("issueddatetime", clsMedicalQCMSG.dtIssuedDateTime);
                dicParam.Add("patientid", clsMedicalQCMSG.strPatientId);
                dicParam.Add("visitid", clsMedicalQCMSG.nVisitId);
                dicParam.Add("qcmsgcode", clsMedicalQCMSG.strQCMSGCode);
                IList<ModelMapping.MedicalQcMsg> MrQcList = this._dao.Load(dicParam);
                foreach (MedicalQcMsg ufn in MrQcList)
                {

                    // A null status on the input is written as a null status on the record, so an
                    // update can clear the stored value rather than leave it as it was.
                    ufn.MsgStatus = clsMedicalQCMSG.nMSGStatus == null ? null : (decimal?)clsMedicalQCMSG.nMSGStatus;
                    ufn.AskDateTime = clsMedicalQCMSG.dtAskDateTime;
                    this._dao.Update(ufn);
                }
                // Returns 1 when at least one stored message matched and was updated, and 0 when
                // the lookup found nothing.
                nRtn = (MrQcList != null && MrQcList.Count > 0) ? 1 : 0;
            }
            catch (System.Exception e)
            {
                // The original exception is logged before it is wrapped, so the log records the
                // real cause and not only the wrapper.
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }
        #endregion
    }
}
