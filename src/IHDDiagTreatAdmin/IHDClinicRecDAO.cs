/*
 * Maps rows of a native SQL query to IHDClinicRec outpatient visit records. Each row is read by
 * position through the DataTransactionMethod converters into a ClinicMaster and a DeptDict, and
 * their values are then copied into a new IHDClinicRec. The caller's list is replaced through ref,
 * and the number of records is returned.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class IHDClinicRecDAO : BaseDAO
    {
        public IHDClinicRecDAO(ISession session)
            : base(session)
        {

        }

        public int Load(string strSql, ref IHDClinicRecList clsListClinicRec)
        {
            int nTotalCount = 0;
            // The SQL must select fifteen columns in this order: registering date, visit date,
            // age, serial number, visit number, charge type, department name, identity, insurance
            // type, name, patient ID, sex, visit department, doctor, clinic type.
            IList list = session.CreateSQLQuery(strSql).List();
            clsListClinicRec = new IHDClinicRecList();
            foreach (IList item in list)
            {
                ClinicMaster clsClinicMaster = new ClinicMaster();
                clsClinicMaster.Id = new ClinicMasterId();
                DeptDict clsDeptDict = new DeptDict();

                clsClinicMaster.RegisteringDate = DataTransactionMethod.GetDateTimeValue(item[0]);
                // These key fields hold non-null values, so a null visit date becomes
                // DateTime.MinValue and a null visit number becomes 0 through GetValueOrDefault.
                clsClinicMaster.Id.VisitDate = DataTransactionMethod.GetDateTimeValue(item[1]).GetValueOrDefault();
                clsClinicMaster.Age = DataTransactionMethod.GetIntValue(item[2]);
                clsClinicMaster.SerialNo = DataTransactionMethod.GetIntValue(item[3]);
                clsClinicMaster.Id.VisitNo = DataTransactionMethod.GetIntValue(item[4]).GetValueOrDefault();
                clsClinicMaster.ChargeType = DataTransactionMethod.GetStrValue(item[5]);
                // The department name is held in a separate DeptDict only so it can be copied to
                // strDeptName below.
                clsDeptDict.DeptName = DataTransactionMethod.GetStrValue(item[6]);
                clsClinicMaster.Identity = DataTransactionMethod.GetStrValue(item[7]);
                clsClinicMaster.InsuranceType = DataTransactionMethod.GetStrValue(item[8]);
                clsClinicMaster.Name = DataTransactionMethod.GetStrValue(item[9]);
                clsClinicMaster.Id.PatientId = DataTransactionMethod.GetStrValue(item[10]);
                clsClinicMaster.Sex = DataTransactionMethod.GetStrValue(item[11]);
                clsClinicMaster.VisitDept = DataTransactionMethod.GetStrValue(item[12]);
                clsClinicMaster.Doctor = DataTransactionMethod.GetStrValue(item[13]);
                clsClinicMaster.ClinicType = DataTransactionMethod.GetStrValue(item[14]);

                IHDClinicRec clsClinicRec = new IHDClinicRec();
                clsClinicRec.dtRegisteringDate = clsClinicMaster.RegisteringDate;
                clsClinicRec.dtVisitDate = clsClinicMaster.Id.VisitDate;
                clsClinicRec.nAge = (int?)clsClinicMaster.Age;
                clsClinicRec.nSerialNO = (int?)clsClinicMaster.SerialNo;
                clsClinicRec.nVisitNO = (int)clsClinicMaster.Id.VisitNo;
                clsClinicRec.strChargeType = clsClinicMaster.ChargeType;
                clsClinicRec.strDeptName = clsDeptDict.DeptName;
                clsClinicRec.strIdentity = clsClinicMaster.Identity;
                clsClinicRec.strInsuranceType = clsClinicMaster.InsuranceType;
                clsClinicRec.strName = clsClinicMaster.Name;
                clsClinicRec.strPatientID = clsClinicMaster.Id.PatientId;
                clsClinicRec.strSex = clsClinicMaster.Sex;
                clsClinicRec.strVisitDept = clsClinicMaster.VisitDept;
                clsClinicRec.strDoctor = clsClinicMaster.Doctor;
                clsClinicRec.strClinicType = clsClinicMaster.ClinicType;
                clsListClinicRec.Add(clsClinicRec);
            }

            nTotalCount = clsListClinicRec.Count;
            return nTotalCount;
        }
    }
}
