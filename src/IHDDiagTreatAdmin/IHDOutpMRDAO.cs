/*
 * Turns outpatient medical-record query rows into a new EMRS outpatient record list. The caller's
 * HQL must return two columns per row: an OutpMr entity followed by a sex string. Each row becomes
 * one IHDOutpMR carrying the record's text fields, its key parts and that sex value.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    /// <summary>
    /// 门诊病历单实例DAO类
    /// </summary>
    public class IHDOutpMRDAO : BaseDAO
    {
        public IHDOutpMRDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 门诊病历单
        /// </summary>
        /// <param name="strHql">门诊病历单HQL</param>
        /// <param name="clsListOutpMR">门诊病例单</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref EMRS.DataModel.IHDOutpMRList clsListOutpMR)
        {
            int nRecord = 0;
            IList lst = session.CreateQuery(strHql).List();
            // The caller's list is replaced with a new one, and the previous list object is left
            // untouched.
            clsListOutpMR = new EMRS.DataModel.IHDOutpMRList();
            foreach(IList ilItem in lst)
            {
                // Column 0 must be an OutpMr. Column 1 is read with an as cast, so any non-string
                // value leaves the sex null.
                ModelMapping.OutpMr outpmrinstance = ilItem[0] as ModelMapping.OutpMr;
                string strSexMan = ilItem[1] as string;

                EMRS.DataModel.IHDOutpMR clsOutpMRinstance = new EMRS.DataModel.IHDOutpMR();
                clsOutpMRinstance.dtVisitDate = outpmrinstance.Id.VisitDate;
                // The key parts VisitNo and Ordinal are narrowed to int with explicit casts.
                clsOutpMRinstance.nVisitNO = (int)outpmrinstance.Id.VisitNo;
                clsOutpMRinstance.strAdvice = outpmrinstance.Advice;
                clsOutpMRinstance.strAnamnesis = outpmrinstance.Anamnesis;
                clsOutpMRinstance.strBodyExam = outpmrinstance.BodyExam;
                clsOutpMRinstance.strDiagDesc = outpmrinstance.DiagDesc;
                clsOutpMRinstance.strDoctor = outpmrinstance.Doctor;
                clsOutpMRinstance.strFamilyIll = outpmrinstance.FamilyIll;
                // The entity's MedHistory property goes into strHistory, so the names do not match
                // on this line.
                clsOutpMRinstance.strHistory = outpmrinstance.MedHistory;
                clsOutpMRinstance.strIllnessDesc = outpmrinstance.IllnessDesc;
                clsOutpMRinstance.strIndividual = outpmrinstance.Individual;
                clsOutpMRinstance.strMarrital = outpmrinstance.Marrital;
                clsOutpMRinstance.strMedicalRecord = outpmrinstance.MedicalRecord;
                clsOutpMRinstance.strMenses = outpmrinstance.Menses;
                clsOutpMRinstance.strOperationRecord = outpmrinstance.OperationRecord;
                clsOutpMRinstance.nOrdinal = (int)outpmrinstance.Id.Ordinal;
                clsOutpMRinstance.strPatientID = outpmrinstance.PatientId;
                // The sex comes from the second query column, not from the OutpMr entity.
                clsOutpMRinstance.strSex = strSexMan;
                clsListOutpMR.Add(clsOutpMRinstance);                
            }                      
            // Equals the number of rows the query returned.
            nRecord = clsListOutpMR.Count;
            return nRecord;
        }
    }
}
