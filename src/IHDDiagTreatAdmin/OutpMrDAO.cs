/*
 * Saves a list of outpatient medical records by copying each IHDOutpMR into a new OutpMr entity.
 * Each entity has a composite key of visit number, visit date and ordinal.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
namespace DataDeal.IHDDiagTreatAdmin
{
    public class OutpMrDAO : BaseDAO
    {
        public OutpMrDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 保存病历
        /// </summary>
        /// <param name="clsListOutpMR"></param>
        /// <returns></returns>
        public int SaveList(IHDOutpMRList clsListOutpMR)
        {
            int iRet = 0;
            OutpMr entity;
            foreach (IHDOutpMR clsOutpMR in clsListOutpMR)
            {
                // Checks run per record inside the loop, so a bad record later in the list throws
                // after earlier records were already saved and flushed here.
                if (clsOutpMR.strPatientID == null || clsOutpMR.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpMR.strPatientID");
                }
                if (clsOutpMR.nVisitNO == null)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpMR.nVisitNO");
                }
                if (clsOutpMR.nOrdinal == null)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpMR.nOrdinal");
                }

                entity = new OutpMr();
                entity.Id = new OutpMrId();
                entity.Id.VisitNo = (decimal)clsOutpMR.nVisitNO;
                entity.PatientId = clsOutpMR.strPatientID;
                // A missing visit date becomes DateTime.MinValue in the key.
                entity.Id.VisitDate = clsOutpMR.dtVisitDate.GetValueOrDefault();
                entity.IllnessDesc = clsOutpMR.strIllnessDesc;
                entity.Anamnesis = clsOutpMR.strAnamnesis;
                entity.FamilyIll = clsOutpMR.strFamilyIll;
                entity.Marrital = clsOutpMR.strMarrital;
                entity.Individual = clsOutpMR.strIndividual;
                entity.Menses = clsOutpMR.strMenses;
                // The source field strHistory is stored as MedHistory.
                entity.MedHistory = clsOutpMR.strHistory;
                entity.BodyExam = clsOutpMR.strBodyExam;
                entity.DiagDesc = clsOutpMR.strDiagDesc;
                entity.Advice = clsOutpMR.strAdvice;
                entity.Doctor = clsOutpMR.strDoctor;
                entity.Id.Ordinal = (decimal)clsOutpMR.nOrdinal;
                entity.OperationRecord = clsOutpMR.strOperationRecord;
                entity.MedicalRecord = clsOutpMR.strMedicalRecord;
                // Each record is flushed on its own, so its insert runs before the next record is
                // read.
                session.Save(entity);
                session.Flush();
            }
            // Returns the list's count, 0 for an empty list.
            iRet = clsListOutpMR.Count;
            return iRet;
        }
    }
}
