/*
 * Applies the rules for deleting, inserting and numbering surgery applications. Each public method
 * first asks OperationApplyValidate for a string of invalid parameter names and throws when that
 * string is non-empty. It then builds an HQL string or a mapped entity and passes it to the DAO
 * created from the same session. Any exception, including the validation one, is logged and
 * rethrown wrapped in CIHDDBException, so failures reach callers as exceptions.
 */
using System;
using System.Linq;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术申请单处理规则类
    /// </summary>
    public class OperationApplyRules : CIHDDBBase
    {
        /// <summary>
        /// 手术申请单数据接口类
        /// </summary>
        IOperationApplyDAO idao;

        /// <summary>
        /// 手术申请单验证类
        /// </summary>
        OperationApplyValidate vaildate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">数据库连接</param>
        public OperationApplyRules(ISession session)
        {
            // Both collaborators are created here, so each instance works only against the session
            // it was given.
            vaildate = new OperationApplyValidate();
            idao = new OperationApplyDAO(session);
        }

        #region 删除一个手术申请单

        /// <summary>
        /// 功能：删除一个手术申请单
        /// 参数：
        /// clsFZOperationApply －－ 手术申请单实体类
        /// 返回：Int
        /// </summary>
        /// <param name="clsFZOperationApply">手术申请单实体类</param>
        /// <returns>成功返回1,失败返回0</returns>
        public int DeleteOperationApply(IHDFZOperationApply clsFZOperationApply)
        {
            int nReturn = 0;
            try
            {
                // An empty string means every checked parameter is valid; otherwise it holds the
                // names of the invalid ones.
                string strInValidParams = vaildate.DeleteOperationApplyValidate(clsFZOperationApply);
                if (!string.IsNullOrEmpty(strInValidParams))
                {
                    throw new CIHDDBInvalidParamExp(strInValidParams);
                }
                // Doubling single quotes keeps the ID inside the quoted literal, so a'b becomes
                // a''b.
                string strPatientID = clsFZOperationApply.strPatientID == null ? null : clsFZOperationApply.strPatientID.Replace("'", "''");
                string strTempHQL = "from {0} where {1}='" + strPatientID + "' and {2}=" + clsFZOperationApply.nVisitID + " ";
                // The placeholders are filled with the entity alias and key paths. For patient P1
                // and visit 2 this gives "from OperationApply m where m.Id.PatientId='P1' and
                // m.Id.VisitId=2 ".
                strTempHQL = IHDFormatSQL.FormatSQL(strTempHQL, "OperationApply m", "m.Id.PatientId", "m.Id.VisitId");
                // Without a schedule ID, every application for that patient visit matches and is
                // deleted. With one, the extra condition " and m.Id.ScheduleId=3" narrows the
                // delete to schedule 3.
                if (clsFZOperationApply.nScheduleID != null)
                {
                    strTempHQL = strTempHQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsFZOperationApply.nScheduleID, "m.Id.ScheduleId");
                }
                nReturn = idao.DeleteOperationApply(strTempHQL);
            }
            catch (Exception expTemp)
            {
                CIHDDBBase.AddLog(expTemp);
                throw new CIHDDBException(expTemp);
            }
            return nReturn;
        }

        #endregion

        #region 向数据库插入一条数据

        /// <summary>
        /// 功能：向数据库插入一条数据
        /// 参数：
        /// clsFZOperationApply －－ 手术申请单实体类
        /// 返回：Int
        /// </summary>
        /// <param name="clsFZOperationApply">手术申请单(实体类)</param>
        /// <returns>更新成功1，失败0</returns>
        public int InsertOperationApply(IHDFZOperationApply clsFZOperationApply)
        {
            int nReturn = 0;
            try
            {
                string strInValidParams = vaildate.InsertOperationApplyValidate(clsFZOperationApply);
                if (!string.IsNullOrEmpty(strInValidParams))
                {
                    throw new CIHDDBInvalidParamExp(strInValidParams);
                }
                // Id is created before the key fields are assigned below, since those assignments
                // write through entity.Id.
                OperationApply entityOperationApply = new OperationApply();
                entityOperationApply.Id = new OperationApplyId();
                // Nullable numbers stay null and otherwise become decimal, the same pattern used
                // for BedNo and OperationNo.
                entityOperationApply.Age = clsFZOperationApply.nAge == null ? (decimal?)null : (decimal?)(clsFZOperationApply.nAge);
                entityOperationApply.AnesthesiaMethod = clsFZOperationApply.strAnesthesiaMethod;
                entityOperationApply.BedNo = clsFZOperationApply.nBedNo == null ? (decimal?)null : (decimal?)(clsFZOperationApply.nBedNo);
                entityOperationApply.DeptStayed = clsFZOperationApply.strDeptStayed;
                entityOperationApply.Diagnosis = clsFZOperationApply.strDiagnosis;
                entityOperationApply.DoctorInCharge = clsFZOperationApply.strDoctorInCharge;
                entityOperationApply.EnteredBy = clsFZOperationApply.strEnteredBy;
                entityOperationApply.FirstAssistant = clsFZOperationApply.strFirstAssistant;
                entityOperationApply.FouthAssistant = clsFZOperationApply.strFourthAssistant;
                entityOperationApply.InfectStation = clsFZOperationApply.strInfectStation;
                entityOperationApply.Name = clsFZOperationApply.strName;
                entityOperationApply.NotesOnOperation = clsFZOperationApply.strNotesOnOperation;
                entityOperationApply.OperatingDept = clsFZOperationApply.strOperatingDept;
                entityOperationApply.OperatingRoom = clsFZOperationApply.strOperatingRoom;
                entityOperationApply.OperationNo = clsFZOperationApply.nOperationNo == null ? (decimal?)null : (decimal?)(clsFZOperationApply.nOperationNo);
                entityOperationApply.OperationScale = clsFZOperationApply.strOperationScale;
                entityOperationApply.Operation = clsFZOperationApply.strOperation;

                entityOperationApply.Id.PatientId = clsFZOperationApply.strPatientID;
                entityOperationApply.ReqDateTime = clsFZOperationApply.dtReqDateTime;
                // These explicit casts require nScheduleID and nVisitID to have values. A null one
                // throws InvalidOperationException, which the catch wraps in CIHDDBException.
                entityOperationApply.Id.ScheduleId = (decimal)clsFZOperationApply.nScheduleID;
                entityOperationApply.ScheduledDateTime = clsFZOperationApply.dtScheduleDateTime;
                entityOperationApply.SecondAssistant = clsFZOperationApply.strSecondAssistant;
                entityOperationApply.Sex = clsFZOperationApply.strSex;
                entityOperationApply.Surgeon = clsFZOperationApply.strSurgeon;
                entityOperationApply.ThirdAssistant = clsFZOperationApply.strThirdAssistant;
                entityOperationApply.Id.VisitId = (decimal)clsFZOperationApply.nVisitID;
                entityOperationApply.Xh = clsFZOperationApply.strXH;

                nReturn = idao.InsertOperationApply(entityOperationApply);

            }
            catch (Exception expTemp)
            {
                CIHDDBBase.AddLog(expTemp);
                throw new CIHDDBException(expTemp);
            }
            return nReturn;
        }

        #endregion

        #region 获取最大申请ScheduleID
        /// <summary>
        /// 功能：获取最大申请ScheduleID
        /// 参数：
        /// strPatientId－病人ID号
        /// nVisitId－住院次数
        /// nScheduleId－返回的最大申请ScheduleID
        /// 返回：成功返回1,失败0
        /// </summary>
        /// <returns></returns>
        public int GetMaxOperationApplyScheduleId(string strPatientId, int nVisitId, ref int nScheduleId)
        {
            int nReturn = 0;
            try
            {
                // Only the patient ID is checked here, because nVisitId is a plain int.
                string strInValidParams = vaildate.GetMaxOperationApplyScheduleIdValidate(strPatientId);
                if (!string.IsNullOrEmpty(strInValidParams))
                {
                    throw new CIHDDBInvalidParamExp(strInValidParams);
                }
                string strSafePatientId = strPatientId == null ? null : strPatientId.Replace("'", "''");
                // For patient P1 and visit 2 this yields "select max(m.Id.ScheduleId) from
                // OperationApply m where m.Id.PatientId='P1' and m.Id.VisitId=2".
                string strTempHQL = "select max({0}) from {1} where {2}='" + strSafePatientId + "' and {3}=" + nVisitId;
                strTempHQL = IHDFormatSQL.FormatSQL(strTempHQL, "m.Id.ScheduleId", "OperationApply m", "m.Id.PatientId", "m.Id.VisitId");
                // The DAO fills nScheduleId through the ref parameter, and its return value
                // becomes the result.
                nReturn = idao.GetMaxOperationApplyScheduleId(strTempHQL, ref nScheduleId);
            }
            catch (Exception expTemp)
            {
                CIHDDBBase.AddLog(expTemp);
                throw new CIHDDBException(expTemp);
            }
            return nReturn;
        } 
        #endregion
    }
}
