/*
 * Runs a caller-supplied HQL query through the session inherited from BaseDAO and turns each
 * DiagnosisTypeDict row it returns into an IHDDiagnosisType in the caller's list. The code column
 * is read as a character and mapped to IHDDiagnosisTypeEnum-style values through
 * DataTransactionMethod.GetEnumValue. The list is cleared before filling, so afterwards it holds
 * only this query's rows.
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
    /// 诊断类型字典表数据处理类
    /// </summary>
    public class DiagnosisTypeDictDAO : BaseDAO, IDiagnosisTypeDict<DiagnosisTypeDict>
    {
        public DiagnosisTypeDictDAO(NHibernate.ISession session)
            : base(session) { }

        /// <summary>
        /// Returns the list's count after loading. When the query result is null it returns 0, and
        /// the list has already been emptied.
        /// </summary>
        public int Load(string strHql, ref IHDDiagnosisTypeList clsListDiagnosisType)
        {
            int nResult = 0;
            IList lstCat = session.CreateQuery(strHql).List();
            clsListDiagnosisType.Clear();
            if (lstCat == null)
            {
                return nResult;
            }

            //IList数据转换成DiagnosisTypeDict列表数据
            IHDDiagnosisType clsDiagnosisType;
            // Each element is cast to DiagnosisTypeDict, so the query must select whole entities
            // of that type or the cast throws.
            foreach (DiagnosisTypeDict dict in lstCat)
            {
                clsDiagnosisType = new IHDDiagnosisType();
                clsDiagnosisType.eDiagnosisType = DataTransactionMethod.GetEnumValue<IHDEnumDiagnosisType>(DataTransactionMethod.GetCharValue(dict.DiagnosisTypeCode));
                clsDiagnosisType.nSerialNo = DataTransactionMethod.GetIntValue(dict.SerialNo);
                clsDiagnosisType.strDiagnosisTypeName = DataTransactionMethod.GetStrValue(dict.DiagnosisTypeName);
                clsDiagnosisType.strInputCode = DataTransactionMethod.GetStrValue(dict.InputCode);
                clsListDiagnosisType.Add(clsDiagnosisType);
            }
            nResult = clsListDiagnosisType.Count;
            return nResult;
        }
    }
}
