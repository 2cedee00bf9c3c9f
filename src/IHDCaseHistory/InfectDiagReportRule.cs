/*
 * Business rules for infectious-disease report cards: reading a patient visit's cards, inserting a
 * new card and updating an existing one, all through the injected IInfectDiagReportDAO. Each
 * public method checks its own arguments, logs any exception through AddLog and rethrows it
 * wrapped in CIHDDBException, including the CIHDDBInvalidParamExp raised by those checks. Cards
 * are keyed by patient ID plus report date, and FillReport copies every other field, so insert and
 * update write the same set of columns.
 */
using System;
using System.Collections.Generic;

using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 传染病上报卡实现类
    /// </summary>
    public class InfectDiagReportRule : CIHDDBBase, IInfectDiagReportRule
    {
        /// <summary>
        /// 传染病上报卡DAO
        /// </summary>
        private IInfectDiagReportDAO _dao = null;
        /// <summary>
        /// 传染病上报卡验证器
        /// </summary>
        private IInfectDiagReportValidater _validater = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">传染病上报卡DAO</param>
        public InfectDiagReportRule(IInfectDiagReportDAO dao)
        {
            // The DAO is required, because every public method calls it without a null check.
            _dao = dao;
        }

        /// <summary>
        /// 设置有效性检查
        /// </summary>
        /// <param name="validateClass">传染病上报卡验证器</param>
        public void SetValidate(IInfectDiagReportValidater validateClass)
        {
            _validater = validateClass;
        }

        #region IInfectDiagReportRule 成员

        /// <summary>
        /// 获得病人某次就诊的传染病上报卡(含所在科室名称)
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="nVisitId">住院次数</param>
        /// <param name="clsLisInfectDiagRepInfo">传染病上报卡列表</param>
        /// <returns>上报卡个数</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int GetInfectDiagRepInfo(string strPatientID, int nVisitId, ref IHDInfectDiagRepInfoList clsLisInfectDiagRepInfo)
        {
            int nRtn = 0;
            try
            {
                // Only the patient ID is checked; the visit number is passed on as given. The
                // returned count equals the size of the list handed back through the ref argument.
                if (strPatientID == null || strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("strPatientID");
                clsLisInfectDiagRepInfo = _dao.GetInfectDiagRepInfo(strPatientID, nVisitId);
                nRtn = clsLisInfectDiagRepInfo.Count;
            }
            catch (System.Exception e)
            {
                // Because of this wrapping, callers see CIHDDBException both for bad arguments and
                // for DAO failures, built from the original exception.
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRtn;
        }

        /// <summary>
        /// 更新传染病上报卡(按病人ID和上报日期找到上报卡)
        /// </summary>
        /// <param name="clsInfectDiagRepInfo">传染病上报卡信息</param>
        /// <returns>更新成功则返回1,否则返回0</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int UpdateInfectDiagRepInfo(IHDInfectDiagRepInfo clsInfectDiagRepInfo)
        {
            int nRtn = 0;
            try
            {
                if (clsInfectDiagRepInfo == null) throw new CIHDDBInvalidParamExp("clsInfectDiagRepInfo");
                if (clsInfectDiagRepInfo.strPatientID == null || clsInfectDiagRepInfo.strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("clsInfectDiagRepInfo.strPatientID");
                // dtReportDate is nullable and part of the key, so it must be set before .Value is
                // read further down.
                if (clsInfectDiagRepInfo.dtReportDate == null) throw new CIHDDBInvalidParamExp("clsInfectDiagRepInfo.dtReportDate");
                Dictionary<string, Object> dicParam = new Dictionary<string, object>();
                dicParam.Add("patientid", clsInfectDiagRepInfo.strPatientID);
                // The DAO is queried by patient ID only, and the report-date match happens in the
                // loop. That match compares against the key's ReportDate exactly, including the
                // time of day.
                IList<InfectDiagReport> lstReport = _dao.Load(dicParam);
                foreach (InfectDiagReport ufn in lstReport)
                {
                    if (ufn.Id.ReportDate != clsInfectDiagRepInfo.dtReportDate.Value) continue;
                    FillReport(ufn, clsInfectDiagRepInfo);
                    _dao.Update(ufn);
                    // Every card with a matching date is updated, yet the result stays 1 whether
                    // one card or several matched. 0 means no card had that date and nothing was
                    // written.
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

        /// <summary>
        /// 插入传染病上报卡
        /// </summary>
        /// <param name="clsInfectDiagRepInfo">传染病上报卡信息</param>
        /// <returns>插入成功则返回1</returns>
        /// <exception cref="DataDeal.CIHDDBException"></exception>
        public int InsertInfectDiagRepInfo(IHDInfectDiagRepInfo clsInfectDiagRepInfo)
        {
            int nRtn = 0;
            try
            {
                if (clsInfectDiagRepInfo == null) throw new CIHDDBInvalidParamExp("clsInfectDiagRepInfo");
                if (clsInfectDiagRepInfo.strPatientID == null || clsInfectDiagRepInfo.strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("clsInfectDiagRepInfo.strPatientID");
                if (clsInfectDiagRepInfo.dtReportDate == null) throw new CIHDDBInvalidParamExp("clsInfectDiagRepInfo.dtReportDate");
                // The composite key is built from the checked patient ID and report date before
                // the other fields are copied.
                InfectDiagReport report = new InfectDiagReport();
                report.Id = new InfectDiagReportId();
                report.Id.PatientId = clsInfectDiagRepInfo.strPatientID;
                report.Id.ReportDate = clsInfectDiagRepInfo.dtReportDate.Value;
                FillReport(report, clsInfectDiagRepInfo);
                _dao.Save(report);
                // 1 is reached only after Save returns without throwing. A failure in Save
                // propagates as CIHDDBException instead of producing a 0 result.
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

        /// <summary>
        /// 把上报卡信息(键以外)填入实体
        /// </summary>
        private static void FillReport(InfectDiagReport report, IHDInfectDiagRepInfo info)
        {
            // The key fields (patient ID and report date) are not touched here, so an update
            // cannot move a card to a different key.
            report.VisitId = info.nVisitId;
            report.OutpId = info.nOutpID;
            report.ReportNo = info.strReportNo;
            report.ReportType = info.strReportType;
            report.Name = info.strName;
            report.Sex = info.strSex;
            report.DateOfBirth = info.dtDateOfBirth;
            report.Age = info.strAge;
            report.IdNo = info.strIdNo;
            report.ParentsName = info.strParentsName;
            report.Career = info.strCareer;
            report.WorkingDepart = info.strWorkingDepart;
            report.PhoneNumber = info.strPhoneNumber;
            report.AddressType = info.strAddressType;
            report.Address = info.strAddress;
            report.InpNo = info.strInpNo;
            report.MedrecCatalog = info.strMedrecCatalog;
            report.PresenceDept = info.strPresenceDept;
            report.AdmissionDate = info.dtAdmissionDate;
            report.StartInfectDate = info.dtStartInfectDate;
            report.DiagDate = info.dtDiagDate;
            report.DeceaseDate = info.dtDeceaseDate;
            report.InfectType = info.strInfectType;
            report.InfectCode = info.strInfectCode;
            report.InfectName = info.strInfectName;
            report.JlinfectName = info.strJlinfectName;
            report.BlinfectName = info.strBlinfectName;
            report.OtherinfectName = info.strOtherinfectName;
            report.Doctor = info.strDoctor;
            report.Station = info.strStation;
            report.PatnerStation = info.strPatnerStation;
            report.Remark = info.strRemark;
        }
    }
}
