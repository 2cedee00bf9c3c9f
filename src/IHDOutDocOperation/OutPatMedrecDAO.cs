/*
 * Moves outpatient medical records between the OutpMedrec entity and the IHDOutpMedrec data
 * object, copying the same thirteen fields in both directions, through the NHibernate session from
 * BaseDAO. The two Load overloads run HQL and fill either one object or a list, while save and
 * update build a fresh entity from the data object and flush at once. The remaining methods store,
 * list, delete and bulk-update DiseaseDict templates keyed by department code, disease and
 * symptom.
 */
using System.Collections.Generic;

using NHibernate;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// Class OutPatMedrecDAO.
    /// </summary>
    public class OutPatMedrecDAO:BaseDAO
    {
        /// <summary>
        /// Initializes a new instance of the OutPatMedrecDAO.
        /// </summary>
        /// <param name="session"> A NHibernate.Isession interface</param>
        public OutPatMedrecDAO(ISession session): base(session){}

        /// <summary>
        /// Each matching row is copied onto the same object, so when several match, the last one's
        /// values remain; the return is 1 if any row matched and 0 otherwise.
        /// </summary>
        public int Load(string strHql, ref EMRS.DataModel.IHDOutpMedrec clsOutpMedrec)
        {
            int nRes = 0;

            IQuery iQuery = session.CreateQuery(strHql);
            IList<ModelMapping.OutpMedrec> listModel = iQuery.List<ModelMapping.OutpMedrec>();

            if (listModel == null)
                return nRes;

            foreach (ModelMapping.OutpMedrec model in listModel)
            {
                clsOutpMedrec.strPatientId           = model.Id.PatientId;
                // The explicit decimal-to-int conversion drops any fraction, so 12.0 becomes 12,
                // and a value outside the int range throws OverflowException.
                clsOutpMedrec.nOutpId                = (int?)(model.Id.OutpId);
                clsOutpMedrec.strVisitTime           = model.VisitTime;
                clsOutpMedrec.strSymptom             = model.Symptom;
                clsOutpMedrec.strResult              = model.Result;
                clsOutpMedrec.strDoctor              = model.Doctor;
                clsOutpMedrec.strDept                = model.Dept;
                clsOutpMedrec.dtVisitDate            = model.VisitDate;
                clsOutpMedrec.strDiagName            = model.Diagname;
                clsOutpMedrec.strNotes               = model.Notes;
                clsOutpMedrec.strAdmitDept           = model.AdmitDept;
                clsOutpMedrec.strPatientCondition    = model.PatientCondition;
                clsOutpMedrec.dtSickenDate           = model.SickenDate;

                // Set to 1 on each row rather than counted, so the result only says whether
                // something was found.
                nRes = 1;
            }

            return nRes;
        }

        public int SavePatMedrec(EMRS.DataModel.IHDOutpMedrec clsOutpMedrec)
        {
            int nRes = 0;

            ModelMapping.OutpMedrec model = new ModelMapping.OutpMedrec();
            model.Id = new ModelMapping.OutpMedrecId();
            model.Id.PatientId = clsOutpMedrec.strPatientId;
            // nOutpId must have a value: casting a null int? to decimal throws
            // InvalidOperationException.
            model.Id.OutpId = (decimal)(clsOutpMedrec.nOutpId);
            model.VisitTime = clsOutpMedrec.strVisitTime;
            model.Symptom = clsOutpMedrec.strSymptom;
            model.Result = clsOutpMedrec.strResult;
            model.Doctor = clsOutpMedrec.strDoctor;
            model.Dept = clsOutpMedrec.strDept;
            model.VisitDate = clsOutpMedrec.dtVisitDate;
            model.Diagname = clsOutpMedrec.strDiagName;
            model.Notes = clsOutpMedrec.strNotes;
            model.AdmitDept = clsOutpMedrec.strAdmitDept;
            model.PatientCondition = clsOutpMedrec.strPatientCondition;
            model.SickenDate = clsOutpMedrec.dtSickenDate;

            session.Save(model);
            // Flushing sends the insert now, so a duplicate patient id and outpatient id pair
            // fails inside this call.
            session.Flush();
            nRes = 1;

            return nRes;
        }

        /// <summary>
        /// Rows are appended without clearing the list first, so any earlier contents stay; the
        /// return counts only the rows added by this call.
        /// </summary>
        public int Load(string strHql,ref EMRS.DataModel.IHDOutpMedrecList clsOutpMedrecList)
        {
            int nRes = 0;

            IQuery iQuery = session.CreateQuery(strHql);
            IList<ModelMapping.OutpMedrec> listModel = iQuery.List<ModelMapping.OutpMedrec>();

            if (listModel == null)
                return nRes;

            foreach (ModelMapping.OutpMedrec model in listModel)
            {
                // A new data object is created per row so list entries do not share state.
                EMRS.DataModel.IHDOutpMedrec clsOutpMedrec = new EMRS.DataModel.IHDOutpMedrec();

                clsOutpMedrec.strPatientId = model.Id.PatientId;
                clsOutpMedrec.nOutpId = (int?)(model.Id.OutpId);
                clsOutpMedrec.strVisitTime = model.VisitTime;
                clsOutpMedrec.strSymptom = model.Symptom;
                clsOutpMedrec.strResult = model.Result;
                clsOutpMedrec.strDoctor = model.Doctor;
                clsOutpMedrec.strDept = model.Dept;
                clsOutpMedrec.dtVisitDate = model.VisitDate;
                clsOutpMedrec.strDiagName = model.Diagname;
                clsOutpMedrec.strNotes = model.Notes;
                clsOutpMedrec.strAdmitDept = model.AdmitDept;
                clsOutpMedrec.strPatientCondition = model.PatientCondition;
                clsOutpMedrec.dtSickenDate = model.SickenDate;
               
                clsOutpMedrecList.Add(clsOutpMedrec);

                nRes++;
            }

            return nRes;
        }

        public int UpdatePatMedrec(EMRS.DataModel.IHDOutpMedrec clsOutpMedrec)
        {
            int nRes = 0;

            // A new entity carrying the key is built instead of loading the stored row, so the
            // stored values are overwritten from the data object's fields, nulls included.
            ModelMapping.OutpMedrec model = new ModelMapping.OutpMedrec();
            model.Id = new ModelMapping.OutpMedrecId();
            model.Id.PatientId = clsOutpMedrec.strPatientId;
            model.Id.OutpId = (decimal)(clsOutpMedrec.nOutpId);
            model.VisitTime = clsOutpMedrec.strVisitTime;
            model.Symptom = clsOutpMedrec.strSymptom;
            model.Result = clsOutpMedrec.strResult;
            model.Doctor = clsOutpMedrec.strDoctor;
            model.Dept = clsOutpMedrec.strDept;
            model.VisitDate = clsOutpMedrec.dtVisitDate;
            model.Diagname = clsOutpMedrec.strDiagName;
            model.Notes = clsOutpMedrec.strNotes;
            model.AdmitDept = clsOutpMedrec.strAdmitDept;
            model.PatientCondition = clsOutpMedrec.strPatientCondition;
            model.SickenDate = clsOutpMedrec.dtSickenDate;

            // session.Update attaches this new instance; if the session already holds another
            // instance with the same key, NHibernate throws NonUniqueObjectException.
            session.Update(model);
            session.Flush();
            nRes = 1;

            return nRes;
        }
        /// <summary>
        /// 保存疾病模板
        /// </summary>
        /// <param name="clsDiseaseDict"></param>
        /// <returns></returns>
        public int SaveMedrecTemplet(EMRS.DataModel.IHDDiseaseDict clsDiseaseDict)
        {
            int nRes = 0;

            // All three stored fields form the key, so saving the same department, disease and
            // symptom twice fails as a duplicate key at the flush.
            ModelMapping.DiseaseDict model = new ModelMapping.DiseaseDict();
            model.Id = new ModelMapping.DiseaseDictId();
            model.Id.DeptCode = clsDiseaseDict.strDeptCode;
            model.Id.Disease = clsDiseaseDict.strDisease;
            model.Id.Symptom = clsDiseaseDict.strSymptom;

            session.Save(model);
            session.Flush();
            nRes = 1;

            return nRes;
        }
        /// <summary>
        /// 根据科室Code获取疾病模板记录
        /// </summary>
        /// <param name="strHQL"></param>
        /// <param name="clsDiseaseDictList"></param>
        /// <returns></returns>
        public int GetMedrecTemplets(string strHQL, ref EMRS.DataModel.IHDDiseaseDictList clsDiseaseDictList)
        {
            int nRes = 0;

            IQuery query = session.CreateQuery(strHQL);
            IList<ModelMapping.DiseaseDict> listModel = query.List<ModelMapping.DiseaseDict>();
            // The ref list is replaced with a new one, so anything the caller passed in, even
            // null, is discarded.
            clsDiseaseDictList = new EMRS.DataModel.IHDDiseaseDictList();
            foreach (ModelMapping.DiseaseDict model in listModel)
            {
                EMRS.DataModel.IHDDiseaseDict clsDiseaseDict = new EMRS.DataModel.IHDDiseaseDict();
                clsDiseaseDict.strDeptCode = model.Id.DeptCode;
                clsDiseaseDict.strDisease = model.Id.Disease;
                clsDiseaseDict.strSymptom = model.Id.Symptom; 
                
                clsDiseaseDictList.Add(clsDiseaseDict);
            }

            // The count equals the number of templates the HQL query returned.
            nRes = clsDiseaseDictList.Count;

            return nRes;
        }
        /// <summary>
        /// 删除疾病模板
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int DeleteMedrecTemplet(string strHQL)
        {
            // ISession.Delete with an HQL string loads each matching template, deletes it and
            // returns how many there were.
            int nRes = session.Delete(strHQL);
            session.Flush();
            return nRes;
        }
        /// <summary>
        /// 修改疾病模板
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdateMedrecTemplet(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            // The bulk HQL update runs directly in the database and returns the affected row
            // count.
            return query.ExecuteUpdate();
        }
    }
}
