/*
 * Runs an HQL query that returns PatientStatusDict entities and converts each one into an
 * IHDPatientStatus in the caller's list, returning how many were added. The query must select
 * whole entities, because each row is cast to ModelMapping.PatientStatusDict.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class PatientStatusDictDAO : BaseDAO, IPatientStatusDict<ModelMapping.PatientStatusDict>
    {

        public PatientStatusDictDAO(NHibernate.ISession session)
            : base(session)
        {
        }
        public int Load(string strHql, ref IHDPatientStatusList clsListPatientStatus)
        {
            int nRet = 0;

            System.Collections.IList list = session
                .CreateQuery(strHql)
                .List();
            // The list is cleared first, so a null result leaves it empty and the method returns
            // 0.
            clsListPatientStatus.Clear();
            if (list == null) return nRet;
            IHDPatientStatus clsPatientStatus;
            foreach (ModelMapping.PatientStatusDict clsPatientStatusDict in list)
            {
                clsPatientStatus = new IHDPatientStatus();
                // The stored status code is converted in two steps, first to a char and then to an
                // IHDEnumPatientStatus value.
                clsPatientStatus.ePatientStatusCode = DataTransactionMethod.GetEnumValue<IHDEnumPatientStatus>(DataTransactionMethod.GetCharValue(clsPatientStatusDict.PatientStatusCode));
                clsPatientStatus.nSerialNo = DataTransactionMethod.GetIntValue(clsPatientStatusDict.SerialNo);
                clsPatientStatus.strPatientStatusName = DataTransactionMethod.GetStrValue(clsPatientStatusDict.PatientStatusName);
                clsPatientStatus.strInputCode = DataTransactionMethod.GetStrValue(clsPatientStatusDict.InputCode);
                clsListPatientStatus.Add(clsPatientStatus);

            }
            nRet = clsListPatientStatus.Count;
            return nRet;
        }
    }
}
