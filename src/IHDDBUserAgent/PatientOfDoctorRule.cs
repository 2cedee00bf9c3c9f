/*
 * Rewrites doctor-patient assignment records. UpdatePatOfDoctor loads the rows matching the given
 * user and patient through the DAO, overwrites their dates and validity flag, and updates each row
 * in turn. A validator can be supplied through the second constructor or through SetValidate.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;
using DataDeal.IHDCheckDeal.IDAO;

using NHibernate;

namespace DataDeal.IHDDBUserAgent
{
    public class PatientOfDoctorRule : CIHDDBBase, IPatientOfDoctorRule, IValidatenable<IPatientOfDoctorValidater>
    {
        private IPatientOfDoctorDAO _dao = null;
        private IPatientOfDoctorValidater _validater = null;

        public PatientOfDoctorRule(IDAO<PatientOfDoctor> dao)
        {
            // The "as" cast yields null when the DAO does not implement IPatientOfDoctorDAO. A
            // later update would then fail on _dao and surface as a CIHDDBException.
            _dao = dao as IPatientOfDoctorDAO;
        }

        public PatientOfDoctorRule(IDAO<PatientOfDoctor> dao,
            IPatientOfDoctorValidater validateClass)
            : this(dao)
        {
            _validater = validateClass;
        }

        public void SetValidate(IPatientOfDoctorValidater validateClass)
        {
            _validater = validateClass;
        }

        /// <summary>
        /// 修改病人有效性
        /// </summary>
        /// <param name="clsPatientOfUser"></param>
        /// <returns></returns>
        public int UpdatePatOfDoctor(IHDPatientOfUserInfo clsPatientOfUser)
        {
            int iRet = 0;
            try
            { 
                if (clsPatientOfUser == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatientOfUser");
                }

                Dictionary<string, object> queryInfo = new Dictionary<string, object>();
                // These keys, "doctor" and "patientid", are the names the DAO's Load receives as
                // its filters.
                queryInfo.Add("doctor", clsPatientOfUser.strUserID);
                queryInfo.Add("patientid", clsPatientOfUser.strPatientID);

                IList<PatientOfDoctor> items = _dao.Load(queryInfo);
                foreach (PatientOfDoctor item in items)
                { 
                    item.Id.Doctor = clsPatientOfUser.strUserID;
                    item.Id.PatientId = clsPatientOfUser.strPatientID;
                    item.StartDate = clsPatientOfUser.dtStartDate;
                    item.EndDate = clsPatientOfUser.dtEndDate;
                    item.Valid = clsPatientOfUser.nValid;

                    // Each matching row is updated on its own, one DAO call per row.
                    _dao.Update(item);
                }
                // The method reports whether anything matched, not how many rows. For example,
                // three updated rows still return 1, and no match returns 0.
                iRet = ((items != null && items.Count > 0) ? 1 : 0);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }
    }
}
