/*
 * Reads, changes and inserts medical record index rows, keyed by patient ID and visit number,
 * through the DAO passed to the constructor. The record status is stored as a one-character string
 * whose character code equals the integer value of IHDEnumMRIndexStatus. InsertMrIndex and
 * UpdateMRIndexStatus encode it with a char cast, and GetMRIndexStatus decodes it with char.Parse
 * and an int cast, so all three must keep the same encoding. Each method returns 1 when it found
 * or wrote a row and 0 otherwise. It logs any exception and rethrows it as CIHDDBException.
 */
using System;
using System.Collections.Generic;

using ModelMapping;
using EMRS.DataModel;
using System.Collections;
using DataDeal;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历摘要实现类
    /// </summary>
    public class MrIndexRule : CIHDDBBase, IMrIndexRule, IValidatenable<IMrIndexValidater>
    {
        /// <summary>
        /// 病历摘要DAO
        /// </summary>
        private IMrIndexDAO _dao = null;
        /// <summary>
        /// 病历摘要验证器
        /// </summary>
        private IMrIndexValidater _validater = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">病历摘要DAO</param>
        public MrIndexRule(IDAO<MrIndex> dao)
        {
            // Any IDAO<MrIndex> is accepted, but it is kept only through IMrIndexDAO. A DAO that
            // does not implement that interface leaves _dao null.
            _dao = dao as IMrIndexDAO;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">病历摘要DAO</param>
        /// <param name="validateClass">病历摘要验证器</param>
        public MrIndexRule(IDAO<MrIndex> dao, IMrIndexValidater validateClass)
            : this(dao)
        {
            _validater = validateClass;
        } 
        #region IMrIndexValidate 成员

        /// <summary>
        /// 设置有效性检查
        /// </summary>
        /// <param name="validateClass">病历摘要验证器</param>
        public void SetValidate(IMrIndexValidater validateClass)
        {
            _validater = validateClass;
        }

        #endregion

        #region IMrIndexRule 成员


        /// <summary>
        /// 获取病历摘要的状态
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="nVisitID">就诊次数</param>
        /// <param name="eMRIndexStatus">病历状态</param>
        /// <returns>更新成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int GetMRIndexStatus(string strPatientID,int nVisitID,ref EMRS.DataModel.IHDEnumMRIndexStatus? eMRIndexStatus)
        {
            int nRtn = 0;
            try
            {
                // Only the patient ID is checked. Any visit number, including 0 or a negative one,
                // goes straight into the filter.
                if (strPatientID == null || strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("strPatientID");
                Dictionary<string, Object> dicParam = new Dictionary<string, Object>();
                dicParam.Add("patientid", strPatientID);
                dicParam.Add("visitid", nVisitID);
                IList<ModelMapping.MrIndex> MrIndexDeptList = _dao.Load(dicParam);
                if (MrIndexDeptList != null && MrIndexDeptList.Count > 0)
                {
                    // Only the first matching row is read. An empty or null MrStatus gives a null
                    // status; otherwise the single character becomes its character code, so a
                    // stored "A" becomes enum value 65. A string longer than one character makes
                    // char.Parse throw, which surfaces as CIHDDBException. When no row matches,
                    // eMRIndexStatus keeps the caller's value and the method returns 0.
                    eMRIndexStatus = string.IsNullOrEmpty(MrIndexDeptList[0].MrStatus) ? null : (EMRS.DataModel.IHDEnumMRIndexStatus?)(int)char.Parse(MrIndexDeptList[0].MrStatus);
                    nRtn = 1;
                }
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        #endregion

        #region IMrIndexRule 成员

        /// <summary>
        /// 更新病历摘要的状态
        /// </summary>
        /// <param name="strPatientID">患者ID</param>
        /// <param name="nVisitID">就诊次数</param>
        /// <param name="eMRIndexStatus">病历状态</param>
        ///<param name="strSubmitDoctorId">医生ID</param>
        /// <returns>更新成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int UpdateMRIndexStatus(string strPatientId, int nVisitId, string strSubmitDoctorId, EMRS.DataModel.IHDEnumMRIndexStatus eMRIndexStatus)
        {
            int nRtn = 0;
            try
            {
                if (strPatientId == null || strPatientId == string.Empty) throw new CIHDDBInvalidParamExp("strPatientId");
                Dictionary<string, Object> dicParam = new Dictionary<string, object>();
                // The query is HQL over the mapped MrIndex entity. Doubling single quotes keeps a
                // quote inside the patient ID within the string literal. The visit number is an
                // int, so it is appended as plain digits.
                string sqlQuery = "from MrIndex m where m.Id.PatientId ='" + strPatientId.Replace("'", "''") + "' and m.Id.VisitId =" + nVisitId;
                IList retlist = _dao.GetRecord(sqlQuery);
                if (retlist != null)
                {
                    foreach (MrIndex ufn in retlist)
                    {
                        // Encodes the status the same way InsertMrIndex does, so enum value 65 is
                        // stored as "A". Every row for this patient and visit gets the same status
                        // and submitting doctor, and each row is saved by its own Update call.
                        ufn.MrStatus = ((char)(int)eMRIndexStatus).ToString();
                        ufn.SubmitDoctorId = strSubmitDoctorId;
                        this._dao.Update(ufn);
                    }
                }
                // 1 means at least one row was updated. 0 means no row exists for that patient and
                // visit, and nothing is inserted in that case.
                nRtn = (retlist !=null && retlist.Count > 0) ? 1 : 0;
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        #endregion

        #region IMrIndexRule 成员


        /// <summary>
        /// 插入病历摘要
        /// </summary>
        /// <param name="clsMRIndex">病历摘要实体类</param>
        /// <returns>更新成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int InsertMrIndex(EMRS.DataModel.IHDMRIndex clsMRIndex)
        {
            int nRtn = 0;
            try
            {
                if (clsMRIndex == null) throw new CIHDDBInvalidParamExp("clsMRIndex");
                if (clsMRIndex.strPatientID == null || clsMRIndex.strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("clsMRIndex.strPatientID");

                ModelMapping.MrIndex mrIndex = new ModelMapping.MrIndex();
                mrIndex.Id = new ModelMapping.MrIndexId();
                mrIndex.Id.PatientId = clsMRIndex.strPatientID;
                // The visit number is nullable on the input but required here. A null value makes
                // .Value throw InvalidOperationException, which is reported as CIHDDBException.
                mrIndex.Id.VisitId = clsMRIndex.nVistiID.Value;
                // A missing status is saved as an empty string, which GetMRIndexStatus reads back
                // as a null status.
                mrIndex.MrStatus = clsMRIndex.eMRStatus == null ? string.Empty : ((char)(int)clsMRIndex.eMRStatus).ToString();
                mrIndex.AccessPath = clsMRIndex.strAccessPath;
                mrIndex.LastAccessDateTime = clsMRIndex.dtLastAccessDateTime;
                mrIndex.StorageVolumeLabel = clsMRIndex.strStorageVolumeLabel;
                mrIndex.SubmitDoctorId = clsMRIndex.strSubmitDoctorID;
                _dao.Save(mrIndex);
                // Reaching this line means Save did not throw. Any failure leaves the method
                // through the catch instead of returning 0.
                nRtn = 1;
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
