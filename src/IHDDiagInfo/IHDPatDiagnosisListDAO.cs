/*
 * Stores, deletes and reads patient diagnosis data through the session, with the query text always
 * supplied by the caller. The three diagnosis readers run native SQL and map twelve positional
 * columns into IHDPatDiagnosis objects, which are appended to the caller's list. The complication
 * reader runs HQL and maps four columns into IHDPatDiagComp. Save flushes at once, while Delete
 * runs a bulk HQL statement.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    public class IHDPatDiagnosisListDAO : BaseDAO
    {
        public IHDPatDiagnosisListDAO(ISession session)
            : base(session)
        {

        }

        public void Save(DiagnosticCategory item)
        {
            session.Save(item);
            // Flush forces the insert to run now, so a failure surfaces from this call rather than
            // at some later flush.
            session.Flush();
        }

        /// <summary>
        /// 按条件删除病历诊断项目
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int Delete(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            // strHql must be an HQL delete or update statement. ExecuteUpdate returns the number
            // of rows it affected.
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 获取病历诊断项目列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatDiagnosis"></param>
        /// <returns>病历诊断项目个数</returns>
        public int GetPatDiagnosis(string strHql, ref IHDPatDiagnosisList clsListPatDiagnosis)
        {
            int nRetsult = 0;

            // This is native SQL, not HQL. The statement must return twelve columns in the order
            // read below, from diagnosis date at 0 to consulting doctor at 11.
            IList ilist = session.CreateSQLQuery(strHql).List();

            // The list is not created here, so the caller must pass a non-null one. With no rows
            // the list is left alone and 0 is returned.
            if (ilist != null && ilist.Count > 0)
            {
                IHDPatDiagnosis clsItem;
                foreach (IList lstData in ilist)
                {
                    clsItem = new IHDPatDiagnosis();
                    clsItem.dtDiagDate = DataTransactionMethod.GetDateTimeValue(lstData[0]);
                    clsItem.nDiagNo = DataTransactionMethod.GetIntValue(lstData[1]);
                    clsItem.nVisitID = DataTransactionMethod.GetIntValue(lstData[2]);
                    clsItem.nDiagDays = DataTransactionMethod.GetIntValue(lstData[3]);
                    clsItem.strDiagDesc = DataTransactionMethod.GetStrValue(lstData[4]);
                    clsItem.strDiagResult = DataTransactionMethod.GetStrValue(lstData[5]);
                    // Column 6 is read as a char and mapped to IHDEnumDiagnosisType. Column 10 is
                    // kept separately as a string in strDiagnosisType.
                    clsItem.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(lstData[6]));
                    clsItem.nOperTreatIndicator = DataTransactionMethod.GetIntValue(lstData[7]);
                    clsItem.strPatientID = DataTransactionMethod.GetStrValue(lstData[8]);
                    clsItem.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(lstData[9]);
                    clsItem.strDiagnosisType = DataTransactionMethod.GetStrValue(lstData[10]);
                    clsItem.strConsultingDoctor = DataTransactionMethod.GetStrValue(lstData[11]);
                    clsListPatDiagnosis.Add(clsItem);
                }
                // The result is the list's total size, not the number of rows read. A list already
                // holding 2 items plus 3 rows gives 5, but 0 rows gives 0.
                nRetsult = clsListPatDiagnosis.Count;
            }
            return nRetsult;
        }

        /// <summary>
        /// 获取住院病历诊断项目列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatDiagnosis"></param>
        /// <returns>病历诊断项目个数</returns>
        public int GetInHospitalPatDiagnosis(string strHql, ref IHDPatDiagnosisList clsListPatDiagnosis)
        {
            int nRetsult = 0;

            // Uses the same twelve-column layout and mapping as GetPatDiagnosis; only the caller's
            // SQL differs.
            IList ilist = session.CreateSQLQuery(strHql).List();

            if (ilist != null && ilist.Count > 0)
            {
                IHDPatDiagnosis clsItem;
                foreach (IList lstData in ilist)
                {
                    clsItem = new IHDPatDiagnosis();
                    clsItem.dtDiagDate = DataTransactionMethod.GetDateTimeValue(lstData[0]);
                    clsItem.nDiagNo = DataTransactionMethod.GetIntValue(lstData[1]);
                    clsItem.nVisitID = DataTransactionMethod.GetIntValue(lstData[2]);
                    clsItem.nDiagDays = DataTransactionMethod.GetIntValue(lstData[3]);
                    clsItem.strDiagDesc = DataTransactionMethod.GetStrValue(lstData[4]);
                    clsItem.strDiagResult = DataTransactionMethod.GetStrValue(lstData[5]);
                    clsItem.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(lstData[6]));
                    clsItem.nOperTreatIndicator = DataTransactionMethod.GetIntValue(lstData[7]);
                    clsItem.strPatientID = DataTransactionMethod.GetStrValue(lstData[8]);
                    clsItem.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(lstData[9]);
                    clsItem.strDiagnosisType = DataTransactionMethod.GetStrValue(lstData[10]);
                    clsItem.strConsultingDoctor = DataTransactionMethod.GetStrValue(lstData[11]);
                    clsListPatDiagnosis.Add(clsItem);
                }
                // Counts the same way as GetPatDiagnosis: earlier items are included whenever any
                // rows come back.
                nRetsult = clsListPatDiagnosis.Count;
            }
            return nRetsult;
        }

        /// <summary>
        /// 获取门诊病历诊断项目列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListPatDiagnosis"></param>
        /// <returns>病历诊断项目个数</returns>
        public int GetOutHospitalPatDiagnosis(string strHql, ref IHDPatDiagnosisList clsListPatDiagnosis)
        {
            int nRetsult = 0;

            // Reads the same twelve-column layout as GetInHospitalPatDiagnosis from the caller's
            // SQL.
            IList ilist = session.CreateSQLQuery(strHql).List();

            if (ilist != null && ilist.Count > 0)
            {
                IHDPatDiagnosis clsItem;
                foreach (IList lstData in ilist)
                {
                    clsItem = new IHDPatDiagnosis();
                    clsItem.dtDiagDate = DataTransactionMethod.GetDateTimeValue(lstData[0]);
                    clsItem.nDiagNo = DataTransactionMethod.GetIntValue(lstData[1]);
                    clsItem.nVisitID = DataTransactionMethod.GetIntValue(lstData[2]);
                    clsItem.nDiagDays = DataTransactionMethod.GetIntValue(lstData[3]);
                    clsItem.strDiagDesc = DataTransactionMethod.GetStrValue(lstData[4]);
                    clsItem.strDiagResult = DataTransactionMethod.GetStrValue(lstData[5]);
                    clsItem.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(lstData[6]));
                    clsItem.nOperTreatIndicator = DataTransactionMethod.GetIntValue(lstData[7]);
                    clsItem.strPatientID = DataTransactionMethod.GetStrValue(lstData[8]);
                    clsItem.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(lstData[9]);
                    clsItem.strDiagnosisType = DataTransactionMethod.GetStrValue(lstData[10]);
                    clsItem.strConsultingDoctor = DataTransactionMethod.GetStrValue(lstData[11]);
                    clsListPatDiagnosis.Add(clsItem);
                }
                // Earlier list items are included in the count when rows are found, and 0 is
                // returned when none are.
                nRetsult = clsListPatDiagnosis.Count;
            }
            return nRetsult;
        }
        /// <summary>
        /// 获取病历诊断并发症列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strPatID"></param>
        /// <param name="nVisitID"></param>
        /// <param name="clsListDiagComp"></param>
        /// <returns></returns>
        public int GetPatDiagCompList(string strHql, string strPatID, int nVisitID, ref IHDPatDiagCompList clsListDiagComp)
        {
            int nRetsult = 0;

            // Unlike the diagnosis readers, this runs HQL. Each row must select the group name,
            // group code, strDiagCorrName and strDiagCorrCode values in that order.
            IList ilist = session.CreateQuery(strHql).List();

            if (ilist != null && ilist.Count > 0)
            {
                IHDPatDiagComp clsItem;
                foreach (IList lstData in ilist)
                {
                    clsItem = new IHDPatDiagComp();
                    // Patient and visit come from the arguments, not from the rows. strHql must
                    // therefore already be limited to that patient and visit, or items get
                    // labelled with the wrong ones.
                    clsItem.strPatientID = strPatID;
                    clsItem.nVisitID = nVisitID;
                    clsItem.strDiagCompGroupName = DataTransactionMethod.GetStrValue(lstData[0]);
                    clsItem.strDiagCompGroupCode = DataTransactionMethod.GetStrValue(lstData[1]);
                    clsItem.strDiagCorrName = DataTransactionMethod.GetStrValue(lstData[2]);
                    clsItem.strDiagCorrCode = DataTransactionMethod.GetStrValue(lstData[3]);
                    clsListDiagComp.Add(clsItem);
                }
                // Includes any items the list held before when rows are found, and gives 0 when
                // none are.
                nRetsult = clsListDiagComp.Count;
            }
            return nRetsult;
        }
    }
}
