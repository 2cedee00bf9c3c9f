/*
 * Reads and writes outpatient registration rows through an NHibernate session. Save copies each
 * field of an IHDClinicMaster onto a new mapped ClinicMaster, keyed by patient id, visit date and
 * visit number, then saves and flushes it. load fetches a row by that composite key, and Get runs
 * HQL that returns ClinicMaster entities.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class ClinicMasterDAO : BaseDAO
    {
        public ClinicMasterDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// Looks up by the composite key. Returns null when no row exists.
        /// </summary>
        public   ModelMapping.ClinicMaster load(ClinicMasterId Id)
        {
            ModelMapping.ClinicMaster ClinicMasterOfDAO = session.Get<ModelMapping.ClinicMaster>(Id);
            return ClinicMasterOfDAO;
        }
        /// <summary>
        /// 保存门诊挂号。
        /// </summary>
        public int Save(IHDClinicMaster clsClinicMaster)
        {
            int nResult = 0;
            ModelMapping.ClinicMaster ClinicMasterOfDAO = new ModelMapping.ClinicMaster();
            // The key object has to exist before the key fields further down are set on it.
            ClinicMasterOfDAO.Id = new ClinicMasterId();

            // Numeric fields are cast to nullable decimals, so a missing value stays null rather
            // than becoming zero.
            ClinicMasterOfDAO.Age = (decimal?)clsClinicMaster.nAge;

            ClinicMasterOfDAO.ClinicCharge = (decimal?)clsClinicMaster.dClinicCharge;

            ClinicMasterOfDAO.ClinicFee = (decimal?)clsClinicMaster.dClinicFee;

            ClinicMasterOfDAO.ClinicLabel =  clsClinicMaster.strClinicLabel;

            ClinicMasterOfDAO.ClinicType = clsClinicMaster.strClinicType;

            ClinicMasterOfDAO.Diagcode = clsClinicMaster.strDiagCode;

            ClinicMasterOfDAO.Doctor = clsClinicMaster.strDoctor;

            ClinicMasterOfDAO.FirstVisitIndicator =  (decimal?)clsClinicMaster.nFirstVisitIndicator;

            ClinicMasterOfDAO.Identity = clsClinicMaster.strIdentity;

            ClinicMasterOfDAO.MrProvideIndicator =  (decimal?)clsClinicMaster.nMRProviderIndicator;

            ClinicMasterOfDAO.NamePhonetic = clsClinicMaster.strNamePhonetic;

            ClinicMasterOfDAO.Name = clsClinicMaster.strName;

            ClinicMasterOfDAO.Operator = clsClinicMaster.strOperator;

            ClinicMasterOfDAO.OtherFee = (decimal?)clsClinicMaster.dOtherFee;

            ClinicMasterOfDAO.OutpId =  (decimal?)clsClinicMaster.nOutpId;                

            ClinicMasterOfDAO.Id.PatientId = clsClinicMaster.strPatientID;

            // A missing pay way is stored as an empty string; otherwise the char is written as a
            // one-character string.
            ClinicMasterOfDAO.PayWay =  clsClinicMaster.chPayWay==null ? string.Empty:clsClinicMaster.chPayWay.ToString();

            ClinicMasterOfDAO.RegistFee = (decimal?)clsClinicMaster.dRegistFee; 

            ClinicMasterOfDAO.RegisteringDate = clsClinicMaster.dtRegisteringDate;

            ClinicMasterOfDAO.RegistrationStatus = clsClinicMaster.nRegisterationStatus;

            ClinicMasterOfDAO.ReturnedDate = clsClinicMaster.dtReturnedDate;

            ClinicMasterOfDAO.ReturnedOperator = clsClinicMaster.strReturnedOperator;

            ClinicMasterOfDAO.SerialNo =  (decimal?)clsClinicMaster.nSerialNO;

            ClinicMasterOfDAO.Sex = clsClinicMaster.strSex;

            ClinicMasterOfDAO.Symptom = clsClinicMaster.strSymptom;

            ClinicMasterOfDAO.UnitInContract = clsClinicMaster.strUnitInContract;

            ClinicMasterOfDAO.ChargeType = clsClinicMaster.strChargeType;

            ClinicMasterOfDAO.InsuranceType = clsClinicMaster.strInsuranceType;

            ClinicMasterOfDAO.InsuranceNo = clsClinicMaster.strInsuranceNo;

            // Unlike the other fields, the key parts cannot stay null: a missing visit date
            // becomes DateTime.MinValue and a missing visit number becomes 0.
            ClinicMasterOfDAO.Id.VisitDate =  clsClinicMaster.dtVisitDate.GetValueOrDefault();
            ClinicMasterOfDAO.VisitDept = clsClinicMaster.strVisitDept;
            ClinicMasterOfDAO.Id.VisitNo = (decimal)clsClinicMaster.nVisitNO.GetValueOrDefault();
            ClinicMasterOfDAO.VisitSpecialClinic = clsClinicMaster.strVisitSpecialClinic;

            ClinicMasterOfDAO.VisitTimeDesc = clsClinicMaster.strVisitTimeDesc;

                // Flushing right after Save sends the insert at once, so a key clash or constraint
                // error is thrown from here to the caller; 1 is returned only when both calls
                // succeed.
                session.Save(ClinicMasterOfDAO);
                session.Flush();
                nResult = 1;
            return nResult;
        }        
        public IList<ModelMapping.ClinicMaster> Get(string strQry)
        {
            // The HQL has to select whole ClinicMaster entities to match the typed list.
            IQuery query = base.session.CreateQuery(strQry);
           return query.List<ModelMapping.ClinicMaster>();
        }
    }

}
