using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using EMRS.DataModel;
using Iesi.Collections;
using Iesi.Collections.Generic;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDListICDDAO : BaseDAO, IIHDListICD<DiagnosisDict>
    {
        public IHDListICDDAO(ISession session) : base(session) { }

        /// <summary>
        /// 根据条件获取ICD列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListICD"></param>
        public int Load(string strHql, ref IHDICDList clsListICD)
        {
            int iCount = 0;
            // Expects six columns per row: new input code, old input code, new name, new code, old
            // code, old name.
            // HQL has no UNION, so each part of the union runs as a query of its own; a row that an
            // earlier part gave already is left out, as UNION does.
            List<object[]> clsTemp = new List<object[]>();
            HashSet<string> setRows = new HashSet<string>();
            foreach (string strPart in strHql.Split(new string[] { " UNION " }, StringSplitOptions.None))
                foreach (object[] row in session.CreateQuery(strPart).List())
                    if (setRows.Add(string.Join("\u0001", row.Select(v => v == null ? "\u0000" : v.ToString()))))
                        clsTemp.Add(row);
            clsListICD.Clear();
            foreach (IList ilist in clsTemp)
            {
                IHDICD clsICD = new IHDICD();
                // Empty values are skipped, so those fields keep the defaults of a new IHDICD.
                if (!string.IsNullOrEmpty(DataTransactionMethod.GetStrValue(ilist[0])))//新助记码
                    clsICD.strNewInputCode = DataTransactionMethod.GetStrValue(ilist[0]);
                if (!string.IsNullOrEmpty(DataTransactionMethod.GetStrValue(ilist[1])))//旧助记码
                    clsICD.strIOldnputCode = DataTransactionMethod.GetStrValue(ilist[1]);
                if (!string.IsNullOrEmpty(DataTransactionMethod.GetStrValue(ilist[2])))//新诊断名称
                    clsICD.strNewDiagnosisName = DataTransactionMethod.GetStrValue(ilist[2]);
                if (!string.IsNullOrEmpty(DataTransactionMethod.GetStrValue(ilist[3])))//新诊断编码
                    clsICD.strNewCode = DataTransactionMethod.GetStrValue(ilist[3]);
                if (!string.IsNullOrEmpty(DataTransactionMethod.GetStrValue(ilist[4])))//旧诊断编码
                    clsICD.strOldCode = DataTransactionMethod.GetStrValue(ilist[4]);
                if (!string.IsNullOrEmpty(DataTransactionMethod.GetStrValue(ilist[5])))//旧诊断名称
                    clsICD.strOldDiagnosisName = DataTransactionMethod.GetStrValue(ilist[5]);
                clsListICD.Add(clsICD);
            }
            iCount = clsListICD.Count;
            return iCount;
        }
    }
}
