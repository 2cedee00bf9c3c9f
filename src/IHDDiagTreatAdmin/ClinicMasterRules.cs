/*
 * Checks outpatient visit records before handing them to the DAO. InsertClinlicMaster validates
 * the record and its key fields, then saves it; GetClinicMaterInfo fetches a patient's visits on
 * one day. SetValidate must be called before InsertClinlicMaster, because its checks use the
 * validator field. Database errors in both methods are logged and rethrown wrapped in
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.IHDDiagTreatAdmin
{
     /// <summary>
    /// 门诊主记录<see cref="EMRS.DataModel.IHDClinicMaster"/>的逻辑处理的类
    /// </summary>
    public class ClinicMasterRules: CIHDDBBase, IValidatenable<ClinicMasterValidate>
    {
        private ClinicMasterDAO clsDAO;
        private ClinicMasterValidate clsValidate;
		/// <summary>
        /// 构造函数
		/// </summary>		
        /// <param name="clsDAO">
        /// 门诊主记录的数据访问类的对象的引用<see cref="ClinicMasterDAO"/>
		/// </param>
        public ClinicMasterRules(ClinicMasterDAO clsDAO)
		{
			this.clsDAO = clsDAO;
		}//public ClinicMasterRules(ClinicMasterDAO clsDAO)
		/// <summary>
		/// 设置门诊主记录的有效性检查的类的对象的引用<see cref="ClinicMasterValidate"/>
		/// </summary>
		/// <param name="validateClass">
        /// 门诊主记录有效性检查的类<see cref="ClinicMasterValidate"/>的对象的引用
		/// </param>
		public void SetValidate(ClinicMasterValidate validateClass)
		{
			clsValidate = validateClass;
		}//public void SetValidate(ClinicMasterValidate validateClass)
        /// <summary>
        /// 增加一条门诊主记录
        /// </summary>
        /// <param name="clsClinicMaster">IHDClinicMaster对象，输入</param>
        /// <returns>影响行数</returns>
        public int InsertClinlicMaster(IHDClinicMaster clsClinicMaster)
        {
            // Here a true result from the validator means the value is missing, so true triggers
            // rejection. The object is checked before any of its fields are read.
            if (true == clsValidate.NullValueOfValidate(clsClinicMaster))
                throw new CIHDDBInvalidParamExp("clsClinicMaster");
            // Visit number, patient ID and visit date are each required. All these checks run
            // before the try block, so their exceptions reach the caller without being logged or
            // wrapped.
            if (true == clsValidate.NullValueOfValidate(clsClinicMaster.nVisitNO))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.nVisitNO");
            if (true == clsValidate.NullValueOfValidate(clsClinicMaster.strPatientID))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.strPatientID");
            if (true == clsValidate.NullValueOfValidate(clsClinicMaster.dtVisitDate))
                throw new CIHDDBInvalidParamExp("clsClinicMaster.dtVisitDate");
            int nReturn = 0;
            try
            {
                // The DAO's return value is passed back as the affected row count.
                nReturn = clsDAO.Save(clsClinicMaster);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }//public int InsertClinlicMaster(IHDClinicMaster clsClinicMaster)
        /// <summary>
        /// 查询病人当天历史的门诊记录
        /// </summary>
        /// <param name="strPatientId">病人唯一号</param>
        /// <param name="strToday">当前时间</param>
        /// <param name="clinicMasterList">门诊记录列表，输出</param>
        /// <returns>影响行数</returns>
        public int GetClinicMaterInfo(string strPatientId,DateTime strToday, ref IList<ModelMapping.ClinicMaster> clinicMasterList)
        {
            int nReturn = 0;
            try
            {
                // This check sits inside the try, so, unlike the insert checks, its exception is
                // logged and rewrapped as CIHDDBException.
                if ((strPatientId == null) || (strPatientId == string.Empty))
                    throw new CIHDDBInvalidParamExp("strPatientId");
                string strWhere;                  
                // Only the date part is used: strToday is formatted as yyyy-MM-dd and turned back
                // into a date with to_date, so any time on that day selects the same visits.
                // Single quotes in the patient ID are doubled, so O'B is written as 'O''B'.
                strWhere = "from ClinicMaster a where a.Id.PatientId='" + strPatientId.Replace("'", "''")
                                + "' and a.Id.VisitDate=to_date('" + strToday.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                // The caller's list reference is replaced with the DAO's result, and its count
                // becomes the return value.
                clinicMasterList = clsDAO.Get(strWhere);
                nReturn = clinicMasterList.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }//GetClinicMaterInfo(string strPatientId, DateTime strToday, ref IList<ModelMapping.ClinicMaster> clinicMasterList)
   }//public class ClinicMasterRules
}
