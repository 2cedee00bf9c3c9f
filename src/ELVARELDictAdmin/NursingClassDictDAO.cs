/*
 * Runs a caller-supplied HQL query through the session inherited from BaseDAO and turns each
 * NursingClassDict row into an IHDNursingClass in the caller's list. The code column is read as a
 * character and mapped to an IHDEnumNursingClass value. The list is cleared first, so it ends up
 * holding only this query's rows.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 护理级别字典表数据处理类
    /// </summary>
    public class NursingClassDictDAO : BaseDAO, INursingClassDict<NursingClassDict>
    {
        public NursingClassDictDAO(NHibernate.ISession session)
            : base(session) { }

        /// <summary>
        /// Returns the list's count after loading. When the query result is null it returns 0, and
        /// the list has already been emptied.
        /// </summary>
        public int Load(string strHql, ref IHDNursingClassList clsListNursingClass)
        {
            int nResult = 0;
            IList lstCat = session.CreateQuery(strHql).List();
            clsListNursingClass.Clear();
            if (lstCat == null)
            {
                return nResult;
            }

            //IList数据转换成NursingClassDict列表数据
            IHDNursingClass clsNursingClass;
            // Each element is cast to NursingClassDict, so the HQL must select whole entities of
            // that type.
            foreach (NursingClassDict dict in lstCat)
            {
                clsNursingClass = new IHDNursingClass();
                clsNursingClass.eNursingClassCode = DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(DataTransactionMethod.GetCharValue(dict.NursingClassCode));
                clsNursingClass.nSerialNo = DataTransactionMethod.GetIntValue(dict.SerialNo);
                clsNursingClass.strNursingClassName = DataTransactionMethod.GetStrValue(dict.NursingClassName);
                clsNursingClass.strInputCode = DataTransactionMethod.GetStrValue(dict.InputCode);
                clsListNursingClass.Add(clsNursingClass);
            }
            nResult = clsListNursingClass.Count;
            return nResult;
        }
    }
}
