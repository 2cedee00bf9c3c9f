/*
 * Finds the names of lab items of interest for a set of diagnosis texts.
 * GetDiagnosisInterestLabItem builds an HQL query on DiagnosisInterestLabItem. The query matches
 * rows that have no diagnosis, plus rows whose diagnosis contains any of the given texts. The DAO
 * runs the query, fills the caller's list and returns the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

 namespace DataDeal.IHDCheckDeal
{
     /// <summary>
     /// 诊断关注检验项相关数据处理方法
     /// </summary>
    public class DiagnosisInterestLabItemRules : CIHDDBBase,IValidatenable<DiagnosisInterestLabItemValidate>
    {

        private DiagnosisInterestLabItemDAO classDictDAO;
        private DiagnosisInterestLabItemValidate classDictValidate;

        public DiagnosisInterestLabItemRules(DiagnosisInterestLabItemDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(DiagnosisInterestLabItemValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
        /// 获得诊断对应关注项目名称列表
        /// </summary>
        /// <param name="lstStrDiagnosis"></param>
        /// <param name="lstItemName"></param>
        /// <returns></returns>
        public int GetDiagnosisInterestLabItem(List<string> lstStrDiagnosis, ref List<string> lstItemName)
        {
            int nRet = 0;

            try
            {
                // A null output list is replaced before the argument check; because it is passed
                // by ref, the caller sees the new list even when the next line throws.
                if (lstItemName == null) lstItemName = new List<string>();
                if (lstStrDiagnosis == null) throw new CIHDDBInvalidParamExp("lstStrDiagnosis");


                // Rows with a null diagnosis always match, so an empty lstStrDiagnosis returns
                // only those general items.
                string strQuery = "from {0} where {1} is null";

                strQuery = string.Format(strQuery, "DiagnosisInterestLabItem t","t.Id.DiagnosisDesc");

                string strDiagnosicQuery = string.Empty;

                if (lstStrDiagnosis.Count > 0)
                {
                    foreach (string strDiagnosis in lstStrDiagnosis)
                    {
                        // Single quotes are doubled to stay inside the literal, so a'b becomes
                        // a''b; a null entry becomes like '%%', which matches every non-null
                        // diagnosis.
                        string strDiagnosisSafe = strDiagnosis == null ? null : strDiagnosis.Replace("'", "''");
                        strDiagnosicQuery = strDiagnosicQuery + "t.Id.DiagnosisDesc like '%" + strDiagnosisSafe + "%' or ";
                    }

                    if (strDiagnosicQuery.Length > 0)
                    {
                        // Cuts the trailing "or " (three characters); for "A" and "B" the result
                        // is "t.Id.DiagnosisDesc like '%A%' or t.Id.DiagnosisDesc like '%B%' ",
                        // which is then wrapped in parentheses.
                        strDiagnosicQuery = strDiagnosicQuery.Substring(0, strDiagnosicQuery.Length - 3);
                    }
                    strDiagnosicQuery = "(" + strDiagnosicQuery + ")";

                    strQuery += " or " + strDiagnosicQuery;
                }

                nRet = classDictDAO.GetDiagnosisInterestLabItem(strQuery, ref lstItemName);
            }
            catch (Exception theExep)
            {
                CIHDDBBase.AddLog(theExep);
                throw new CIHDDBException(theExep);
            }
            return nRet;
        }
    }
}
