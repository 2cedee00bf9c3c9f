/*
 * Applies business rules to patient reminder records over a DAO injected at construction. Save
 * converts an IHDReminderRec into a PatReminderRec keyed by item number, patient id and visit id
 * and hands it to the DAO's Merge; Load, Update and Del pass straight through. The search and
 * delete methods require a patient id and visit id, build HQL with the quote-escaped patient id,
 * and log and rewrap any exception as CIHDDBException.
 */
using System;
using ModelMapping;
using DataDeal;
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// PatReminderRecRules 的摘要说明
    /// </summary>
    public class PatReminderRecRules : CIHDDBBase,
        IValidatenable<PatReminderRecValidate>
    {
        /// <summary>
        /// Supplied by the constructor; every read and write in this class goes through it.
        /// </summary>
        private PatReminderRecDAO classDictDAO;
        private PatReminderRecValidate classDictValidate;
        public PatReminderRecRules(PatReminderRecDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(PatReminderRecValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        public PatReminderRec Load(PatReminderRecId id)
        {
            return classDictDAO.Load(id);
        }
        public PatReminderRec Save(IHDReminderRec entity)
        {
            PatReminderRec patcare = new PatReminderRec();
            // Value throws InvalidOperationException when dtEnterDateTime is null, so an enter
            // time is required before saving.
            patcare.EnterDate = entity.dtEnterDateTime.Value;
            patcare.ReminderDate = entity.dtReminderDate;
            // The key object is created before its fields are set so the assignments below have a
            // target.
            patcare.Id = new PatReminderRecId();
            patcare.Id.ItemNo = Convert.ToDecimal(entity.nItemNo);
            patcare.Context = entity.strContext;
            patcare.Id.PatientId = entity.strPatientID;
            patcare.Id.VisitId = Convert.ToInt32(entity.nVisitID);
            patcare.Operator = entity.strOperator;
            // The DAO's Merge result is returned rather than the local object built here.
            return classDictDAO.Merge(patcare);
        }
        public PatReminderRec Update(PatReminderRec entity)
        {
            return classDictDAO.Update(entity);
        }
        public void Del(PatReminderRec entity)
        {
            classDictDAO.Del(entity);
        }
        /// <summary>
        /// 查询患者提醒记录
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="nVisitID"></param>
        /// <param name="clsReminderRecList"></param>
        /// <returns></returns>
        public int SearchReminderRec(string strPatientID, int? nVisitID, ref IHDReminderRecList clsReminderRecList)
        {
            int nRslt = 0;
            // The text is built before the checks but only used after they pass; patient A'1 with
            // visit 2 gives "... (T1.Id.PatientId = 'A''1') and (T1.Id.VisitId = 2) ".
            string strSQL = "SELECT T1 FROM PatReminderRec T1 " +
              " WHERE (T1.Id.PatientId = '" + EscapeHqlLiteral(strPatientID) + "') and (T1.Id.VisitId = " + nVisitID + ") ";

            try
            {
                #region 逻辑校验
                if (null == strPatientID || string.Empty == strPatientID)
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }

                // A null visit id would otherwise concatenate as empty text and leave "VisitId =
                // )" in the query.
                if (!nVisitID.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("nVisitID");
                }
                #endregion

                // The caller's list must not be null; a NullReferenceException here is logged and
                // wrapped like any other failure.
                clsReminderRecList.Clear(); 
                nRslt = classDictDAO.SearchReminderRec(strSQL, ref clsReminderRecList);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRslt;
        }
        public int DeleteReminderRec(string strPatientID, int? nVisitID)
        {
            int nRslt = 0;
            try 
	        {	        
                if (null == strPatientID || string.Empty == strPatientID)
                    throw new CIHDDBInvalidParamExp("strPatientID");
                if (!nVisitID.HasValue)
                    throw new CIHDDBInvalidParamExp("nVisitID");
                // Deletes every reminder for this patient and visit; the patient id is escaped the
                // same way as in the search.
                string strSQL = "from PatReminderRec t where t.Id.PatientId='" + EscapeHqlLiteral(strPatientID) + "' and t.Id.VisitId=" + nVisitID;
                classDictDAO.DeleteReminderRec(strSQL);
	        }
	        catch (Exception e)
	        {
                AddLog(e);
                throw new CIHDDBException(e);
	        }
            // The method returns 0 whenever it completes; failures reach the caller only as
            // CIHDDBException.
            return nRslt;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted HQL literal; null passes
        /// through as null.
        /// </summary>
        private static string EscapeHqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
