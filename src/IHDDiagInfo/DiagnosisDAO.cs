/*
 * Writes Diagnosis rows. Save inserts one entity, Update runs a caller's positional HQL update
 * with values from an IHDPatDiagnosis, and Delete removes the entities a query selects. Save and
 * Delete flush at once, while Update executes directly against the database.
 */
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    /// <summary>
    /// 病人诊断表的持久类
    /// </summary>
    public class DiagnosisDAO : BaseDAO
    {
        public DiagnosisDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 保存一条诊断
        /// </summary>
        public void Save(Diagnosis item)
        {
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 按HQL更新诊断：? 依次为诊断类别、描述、日期、天数、结果、手术治疗标志，
        /// 病人标识、住院次数、诊断序号
        /// </summary>
        /// <returns>更新的记录数</returns>
        public int Update(string strHql, IHDPatDiagnosis clsPatDiagnosis)
        {
            IQuery query = session.CreateQuery(strHql);
            // Parameters bind by position, so strHql must list its nine ? placeholders in this
            // order. The diagnosis type enum is cast to a char, giving a one-letter string; a
            // missing type binds an empty string.
            query.SetParameter(0, clsPatDiagnosis.eDiagnosisType.HasValue ? ((char)clsPatDiagnosis.eDiagnosisType.Value).ToString() : string.Empty, NHibernateUtil.String);
            query.SetParameter(1, clsPatDiagnosis.strDiagDesc, NHibernateUtil.String);
            query.SetParameter(2, clsPatDiagnosis.dtDiagDate, NHibernateUtil.DateTime);
            query.SetParameter(3, (decimal?)clsPatDiagnosis.nDiagDays, NHibernateUtil.Decimal);
            query.SetParameter(4, clsPatDiagnosis.strDiagResult, NHibernateUtil.String);
            query.SetParameter(5, (decimal?)clsPatDiagnosis.nOperTreatIndicator, NHibernateUtil.Decimal);
            query.SetParameter(6, clsPatDiagnosis.strPatientID, NHibernateUtil.String);
            query.SetParameter(7, (decimal?)clsPatDiagnosis.nVisitID, NHibernateUtil.Decimal);
            query.SetParameter(8, (decimal?)clsPatDiagnosis.nDiagNo, NHibernateUtil.Decimal);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 删除HQL查出的诊断
        /// </summary>
        /// <returns>删除的记录数</returns>
        public int Delete(string strHql)
        {
            // session.Delete loads the matched entities and schedules their deletion. Flush sends
            // the deletes before the count is returned.
            int nRecord = session.Delete(strHql);
            session.Flush();
            return nRecord;
        }
    }
}
