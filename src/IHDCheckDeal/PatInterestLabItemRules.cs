/*
 * Reads, adds and deletes the lab-result items marked for a patient's visit, each keyed by patient
 * ID, visit number and item name. Queries are HQL strings built through IHDFormatSQL and run by
 * PatInterestLabItemDAO, and inserts go through the DAO's Save. Each method checks its arguments
 * inside its try, so bad arguments are logged and rethrown as CIHDDBException, the same as
 * database errors. The validator set by SetValidate is stored but never read by these methods.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
namespace DataDeal.IHDCheckDeal
{
    public class PatInterestLabItemRules : CIHDDBBase, IValidatenable<PatInterestLabItemValidate>
    {
        private PatInterestLabItemDAO classDictDAO;//病人感兴趣检验项目处理类
        private PatInterestLabItemValidate classDictValidate;//病人感兴趣检验项目验证类
        public PatInterestLabItemRules(PatInterestLabItemDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        /// <summary>
        /// 设置病人感兴趣检验项目验证类，统一设置验证类方法
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(PatInterestLabItemValidate validateClass)
        {
                classDictValidate = validateClass;

        }
        /// <summary>
        /// 删除病人感兴趣检验项目
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitId"></param>
        /// <returns></returns>
        public int DeletePatInterestLabItem(string strPatientId, int nVisitId)
        {
            int nRetVal = 0;

            try
            {
                // A null or empty ID is rejected before any query text is built. nVisitId is not
                // range-checked.
                if (strPatientId == null || strPatientId == string.Empty)
                    throw new CIHDDBInvalidParamExp("strPatientId");

                string strHql = "from {0} where {1}='{2}' and {3}={4}";
                // Quotes in the patient ID are doubled so the ID stays inside its quoted literal.
                // The query selects every item for that patient and visit, and that query is what
                // Del receives.
                strHql = IHDFormatSQL.FormatSQL(strHql, "PatInterestLabItem t", "t.Id.PatientId", strPatientId.Replace("'", "''"),"t.Id.VisitId",nVisitId);

                // The return value is whatever count the DAO's Del reports.
                nRetVal = classDictDAO.Del(strHql);
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }

            return nRetVal;
        }

        /// <summary>
        /// 查询病人感兴趣检验项目
        /// </summary>
        /// <returns></returns>
        public int GetPatInterestLabItem(string strPatientId, int nVisitId, ref List<string> lstItemName)
        {
            int nRetVal = 0;

            try
            {
                if (strPatientId == null || strPatientId == string.Empty)
                    throw new CIHDDBInvalidParamExp("strPatientId");

                // The placeholders are not in argument order. {1}='{3}' pairs the patient-id path
                // with the escaped ID, and {2}={4} pairs the visit-id path with nVisitId.
                string strHql = "from {0} where {1}='{3}' and {2} ={4}";
                strHql = IHDFormatSQL.FormatSQL(strHql, "PatInterestLabItem t", "t.Id.PatientId", "t.Id.VisitId", strPatientId.Replace("'", "''"), nVisitId);
                
                IList<PatInterestLabItem> patInterestLabItemList = classDictDAO.Get(strHql);
                // The caller's list is replaced, not appended to. With no matching rows it comes
                // back empty and the method returns 0.
                lstItemName = new List<string>();

                foreach (PatInterestLabItem item in patInterestLabItemList)
                { lstItemName.Add(item.Id.LabResultItemName); }

                nRetVal = lstItemName.Count;
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }

            return nRetVal;
        }

        /// <summary>
        /// 插入病人感兴趣检验项目
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitId"></param>
        /// <param name="strItemName"></param>
        /// <returns></returns>
        public int InsertPatInterestLabItem(string strPatientId, int nVisitId, string strItemName)
        {
            int nRetVal = 0;

            try
            {
                if (strPatientId == null || strPatientId == string.Empty)
                    throw new CIHDDBInvalidParamExp("strPatientId");
                if (strItemName == null || strItemName == string.Empty)
                    throw new CIHDDBInvalidParamExp("strItemName");

                // Only the composite key is filled. Patient ID, visit number and item name
                // together identify the row.
                PatInterestLabItem patInterestLabItem = new PatInterestLabItem();

                PatInterestLabItemId patID = new PatInterestLabItemId();

                patID.PatientId = strPatientId;
                patID.VisitId = nVisitId;
                patID.LabResultItemName = strItemName;

                patInterestLabItem.Id = patID;

                classDictDAO.Save(patInterestLabItem);

                // Returns 1 once Save completes without throwing.
                nRetVal = 1;
            }
            catch (Exception err)
            {
                CIHDDBBase.AddLog(err);
                throw new CIHDDBException(err);
            }

            return nRetVal;
        }
    }
}
