/*
 * Maintains DiagnosticCategory rows. Save and Delete write and flush immediately.
 * GetDiagnosticcategory runs an HQL query and copies each entity's composite key into
 * IHDDiagnosisCategory items.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    /// <summary>
    /// 诊断分类表的持久类
    /// </summary>
    public class DiagnosticCategoryDAO : BaseDAO
    {
        public DiagnosticCategoryDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 保存一条诊断分类
        /// </summary>
        public void Save(DiagnosticCategory item)
        {
            session.Save(item);
            session.Flush();
        }

        /// <summary>
        /// 删除HQL查出的诊断分类
        /// </summary>
        /// <returns>删除的记录数</returns>
        public int Delete(string strHql)
        {
            int nRecord = session.Delete(strHql);
            session.Flush();
            return nRecord;
        }

        /// <summary>
        /// 按HQL取出诊断分类，加入列表
        /// </summary>
        /// <returns>取出的记录数</returns>
        public int GetDiagnosticcategory(string strHql, ref IHDDiagnosisCategoryList clslistDiagnosticcategory)
        {
            // The caller's list is appended to, not cleared, so it must be non-null. The return is
            // the number of rows this query read: a list holding 2 items plus 3 new rows ends with
            // 5 items but returns 3.
            IList<DiagnosticCategory> list = session.CreateQuery(strHql).List<DiagnosticCategory>();
            foreach (DiagnosticCategory item in list)
            {
                IHDDiagnosisCategory clsItem = new IHDDiagnosisCategory();
                clsItem.strPatientID = item.Id.PatientId;
                clsItem.nVisitID = DataTransactionMethod.GetIntValue(item.Id.VisitId);
                // The stored type is read as one character and mapped to IHDEnumDiagnosisType.
                clsItem.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(item.Id.DiagnosisType));
                clsItem.nDiagnosisNo = DataTransactionMethod.GetIntValue(item.Id.DiagnosisNo);
                clsItem.strDiagnosisCode = item.Id.DiagnosisCode;
                clslistDiagnosticcategory.Add(clsItem);
            }
            return list.Count;
        }
    }
}
