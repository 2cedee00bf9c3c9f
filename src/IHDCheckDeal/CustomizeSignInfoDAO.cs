/*
 * Builds vital-sign records from lab results. The caller's HQL must return a LabTestMaster and a
 * LabResult in each row, and each pair becomes one IHDVitalSignsRec. Patient and visit come from
 * the test master, while item name, units, time and numeric value come from the result. The
 * hospital ID falls back to the LocalHospital application setting.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using ModelMapping;
using System.Configuration;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 体征信息DAO
    /// </summary>
    public class CustomizeSignInfoDAO : BaseDAO
    {
        public CustomizeSignInfoDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 体征信息
        /// </summary>
        /// <param name="strHql">体征信息HQL</param>
        /// <param name="clsListVitalSignsRec">体征信息</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref EMRS.DataModel.IHDVitalSignsRecList clsListVitalSignsRec)
        {
            int nRecords = 0;
            IList signlist = session.CreateQuery(strHql).List();
            clsListVitalSignsRec.Clear();
            foreach (IList signinfoitem in signlist)
            {
                // Column 0 must be the LabTestMaster and column 1 the LabResult; in any other
                // order the as casts yield null.
                LabTestMaster lTestMaster = signinfoitem[0] as LabTestMaster;
                LabResult lResult = signinfoitem[1] as LabResult;
                
                //添加体征信息到列表
                EMRS.DataModel.IHDVitalSignsRec vitalsignrec = new EMRS.DataModel.IHDVitalSignsRec();
                // The result time fills both the recording date and the time point.
                vitalsignrec.dtRecodingDate = lResult.ResultDateTime;
                vitalsignrec.dtTimePoint = lResult.ResultDateTime;
                vitalsignrec.strPatientID = lTestMaster.PatientId;
                vitalsignrec.nVisitID = (int?)lTestMaster.VisitId;
                vitalsignrec.strUnits = lResult.Units;
                vitalsignrec.strVitalSigns = lResult.ReportItemName;
                // When the record carries no hospital ID, it takes the LocalHospital value from
                // the application configuration.
                if (string.IsNullOrEmpty(vitalsignrec.strHospitalID))
                {
                    vitalsignrec.strHospitalID = ConfigurationManager.AppSettings["LocalHospital"];
                }
                // A numeric result such as "12.5" becomes 12.5. A text result such as "positive",
                // or a null one, makes double.Parse throw; the value is then stored as null and
                // the record is still added.
                try
                {
                    vitalsignrec.dVitalSignsValues = double.Parse(lResult.Result);
                }
                catch
                {
                    vitalsignrec.dVitalSignsValues = null;
                }
                clsListVitalSignsRec.Add(vitalsignrec);
            }
            nRecords = clsListVitalSignsRec.Count;
            return nRecords;
        }

    }
}
