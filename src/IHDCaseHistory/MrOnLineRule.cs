/*
 * Handles requests keyed by patient ID, visit number and requesting doctor, each carrying a
 * request time and a status. The delete, status and update methods check their arguments, build a
 * dictionary of filters under the keys patientid, visitid and requestdoctorid, and load matching
 * MrOnLine entities through the DAO given to the constructor before removing, converting or
 * changing them; InsertMROnLine builds and saves a new entity instead. Status is the
 * IHDEnumMROnLineStatus enum outside this class and a one-character string inside the entity. Each
 * of these four methods runs in the same try/catch, so any failure goes to AddLog and is rethrown
 * as CIHDDBException.
 */
using System;
using System.Collections.Generic;

using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 在线病历实现类: 医生申请的在线病历，按病人ID、住院次数和申请医生查找
    /// </summary>
    public class MrOnLineRule : CIHDDBBase, IMrOnLineRule, IValidatenable<IMrOnLineValidater>
    {
        /// <summary>
        /// 在线病历DAO
        /// </summary>
        private IMrOnLineDAO _dao = null;
        /// <summary>
        /// 在线病历验证器
        /// </summary>
        private IMrOnLineValidater _validater = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">在线病历DAO</param>
        public MrOnLineRule(IMrOnLineDAO dao)
        {
            // Every rule method calls this DAO, so a null dao fails only later, inside a method's
            // try block, where the error is logged and wrapped as CIHDDBException.
            _dao = dao;
        }

        /// <summary>
        /// 设置有效性检查
        /// </summary>
        /// <param name="validateClass">在线病历验证器</param>
        public void SetValidate(IMrOnLineValidater validateClass)
        {
            // Replaces any validator set before; a null argument is stored as given.
            _validater = validateClass;
        }

        #region IMrOnLineRule 成员

        /// <summary>
        /// 删除在线病历
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <param name="nVisitId">住院次数</param>
        /// <param name="strRequestDoctorId">申请医生ID</param>
        /// <returns>删除成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int DeleteMROnLine(string strPatientId, int nVisitId, string strRequestDoctorId)
        {
            int nRtn = 0;
            // The argument checks sit inside the try, so a missing argument also reaches the catch
            // below and leaves as CIHDDBException rather than as CIHDDBInvalidParamExp.
            try
            {
                if (strPatientId == null || strPatientId == string.Empty) throw new CIHDDBInvalidParamExp("strPatientId");
                if (strRequestDoctorId == null || strRequestDoctorId == string.Empty) throw new CIHDDBInvalidParamExp("strRequestDoctorId");
                // Unlike the status query, all three keys are always present here, so the match is
                // narrowed to one patient, one visit and one doctor.
                Dictionary<string, Object> dicParam = new Dictionary<string, object>();
                dicParam.Add("patientid", strPatientId);
                dicParam.Add("visitid", nVisitId);
                dicParam.Add("requestdoctorid", strRequestDoctorId);
                IList<MrOnLine> lstMrOnLine = _dao.Load(dicParam);
                // Each matched entity is deleted one at a time through the DAO.
                foreach (MrOnLine ufn in lstMrOnLine)
                {
                    _dao.Del(ufn);
                }
                // Any number of matched rows gives 1, e.g. three deleted rows return 1 and no
                // match returns 0.
                nRtn = (lstMrOnLine != null && lstMrOnLine.Count > 0) ? 1 : 0;
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        /// <summary>
        /// 获取在线病历及其状态
        /// </summary>
        /// <param name="clsMROnLineQry">查询条件(病人ID、住院次数、申请医生，空的不作条件)</param>
        /// <param name="clsListMROnLine">在线病历列表</param>
        /// <returns>获取的在线病历数</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int GetMROnLineStatus(IHDMROnLineQry clsMROnLineQry, ref IHDMROnLineList clsListMROnLine)
        {
            int nRtn = 0;
            try
            {
                if (clsMROnLineQry == null) throw new CIHDDBInvalidParamExp("clsMROnLineQry");
                if (clsListMROnLine == null) throw new CIHDDBInvalidParamExp("clsListMROnLine");
                Dictionary<string, Object> dicParam = new Dictionary<string, object>();
                // Only filled fields become filters: a query holding just a patient ID, for
                // example, returns that patient's rows for every visit and every doctor.
                if (!string.IsNullOrEmpty(clsMROnLineQry.strPatientID)) dicParam.Add("patientid", clsMROnLineQry.strPatientID);
                if (clsMROnLineQry.nVisitID != null) dicParam.Add("visitid", clsMROnLineQry.nVisitID);
                if (!string.IsNullOrEmpty(clsMROnLineQry.strRequestDoctorID)) dicParam.Add("requestdoctorid", clsMROnLineQry.strRequestDoctorID);
                IList<MrOnLine> lstMrOnLine = _dao.Load(dicParam);
                // The caller's list is emptied first, so the returned count covers only this
                // query's rows and never accumulates across calls.
                clsListMROnLine.Clear();
                foreach (MrOnLine ufn in lstMrOnLine)
                {
                    IHDMROnLine clsMROnLine = new IHDMROnLine();
                    clsMROnLine.strPatientID = ufn.Id.PatientId;
                    // VisitId is cast to int to fill the nullable visit field of the result.
                    clsMROnLine.nVisitID = (int)ufn.Id.VisitId;
                    clsMROnLine.strRequestDoctorID = ufn.RequestDoctorId;
                    clsMROnLine.dtRequestDateTime = ufn.RequestDateTime;
                    // The stored status string is reduced to a char by GetCharValue and mapped to
                    // the enum by GetEnumValue, the reverse of the char cast used when inserting
                    // and updating.
                    clsMROnLine.eStatus = DataTransactionMethod.GetEnumValue<IHDEnumMROnLineStatus>(DataTransactionMethod.GetCharValue(ufn.Status));
                    clsListMROnLine.Add(clsMROnLine);
                }
                nRtn = clsListMROnLine.Count;
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        /// <summary>
        /// 插入在线病历
        /// </summary>
        /// <param name="clsMROnLine">在线病历实体类</param>
        /// <returns>插入成功则返回1</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int InsertMROnLine(IHDMROnLine clsMROnLine)
        {
            int nRtn = 0;
            try
            {
                if (clsMROnLine == null) throw new CIHDDBInvalidParamExp("clsMROnLine");
                // Only patient ID and visit ID are required; doctor, request time and status are
                // copied unchecked.
                if (clsMROnLine.strPatientID == null || clsMROnLine.strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("clsMROnLine.strPatientID");
                if (clsMROnLine.nVisitID == null) throw new CIHDDBInvalidParamExp("clsMROnLine.nVisitID");

                MrOnLine mrOnLine = new MrOnLine();
                mrOnLine.Id = new MrOnLineId();
                mrOnLine.Id.PatientId = clsMROnLine.strPatientID;
                mrOnLine.Id.VisitId = clsMROnLine.nVisitID.Value;
                mrOnLine.RequestDoctorId = clsMROnLine.strRequestDoctorID;
                mrOnLine.RequestDateTime = clsMROnLine.dtRequestDateTime;
                // The enum's underlying number is used as a character code, e.g. a member with
                // value 65 is stored as the one-character string A; a null status stays null.
                mrOnLine.Status = clsMROnLine.eStatus == null ? null : ((char)(int)clsMROnLine.eStatus).ToString();
                // Save is called once, and 1 is returned only if it completes without throwing.
                _dao.Save(mrOnLine);
                nRtn = 1;
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        /// <summary>
        /// 更新在线病历: 找到该病人该次住院由strDoctorID申请的在线病历，改为记录中的申请医生、申请时间和状态
        /// </summary>
        /// <param name="clsMROnLine">在线病历实体类</param>
        /// <param name="strDoctorID">原申请医生ID</param>
        /// <returns>更新成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int UpdateMROnLine(IHDMROnLine clsMROnLine, string strDoctorID)
        {
            int nRtn = 0;
            try
            {
                if (clsMROnLine == null) throw new CIHDDBInvalidParamExp("clsMROnLine");
                if (clsMROnLine.strPatientID == null || clsMROnLine.strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("clsMROnLine.strPatientID");
                if (clsMROnLine.nVisitID == null) throw new CIHDDBInvalidParamExp("clsMROnLine.nVisitID");
                if (strDoctorID == null || strDoctorID == string.Empty) throw new CIHDDBInvalidParamExp("strDoctorID");
                Dictionary<string, Object> dicParam = new Dictionary<string, object>();
                // Rows are found by the old doctor ID in strDoctorID while the new values come
                // from clsMROnLine, so a request can move from one doctor to another; patient and
                // visit, which form the entity's Id, stay unchanged.
                dicParam.Add("patientid", clsMROnLine.strPatientID);
                dicParam.Add("visitid", clsMROnLine.nVisitID);
                dicParam.Add("requestdoctorid", strDoctorID);
                IList<MrOnLine> lstMrOnLine = _dao.Load(dicParam);
                foreach (MrOnLine ufn in lstMrOnLine)
                {
                    ufn.RequestDoctorId = clsMROnLine.strRequestDoctorID;
                    ufn.RequestDateTime = clsMROnLine.dtRequestDateTime;
                    ufn.Status = clsMROnLine.eStatus == null ? null : ((char)(int)clsMROnLine.eStatus).ToString();
                    _dao.Update(ufn);
                }
                // As in DeleteMROnLine, 1 means at least one row was updated and 0 that none
                // matched.
                nRtn = (lstMrOnLine != null && lstMrOnLine.Count > 0) ? 1 : 0;
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        #endregion
    }
}
