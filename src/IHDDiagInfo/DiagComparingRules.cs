/*
 * Inserts and deletes patient diagnosis-comparison records through DiagComparingDAO. An insert
 * takes an EMRS list, checks the required fields item by item and saves one DiagComparing entity
 * per item, keyed by patient, visit and comparison group. A delete removes every record for one
 * patient visit. Failures are logged and rethrown as CIHDDBException.
 */
using System;

namespace DataDeal.IHDDiagInfo
{
    /// <summary>
    /// 病人诊断对照规则类
    /// </summary>
    public class DiagComparingRules : CIHDDBBase,
       IValidatenable<DiagComparingValidate>
    {
        private DiagComparingDAO diagComparingDAO;
        private DiagComparingValidate diagComparingValidate;

        /// <summary>
        /// DiagComparingRules类的构造方法
        /// </summary>
        /// <param name="_examItemDAO">诊断对照表的持久类</param>
        public DiagComparingRules(DiagComparingDAO _examItemDAO)
        {
            diagComparingDAO = _examItemDAO;
        }
        /// <summary>
        /// 执行验证
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(DiagComparingValidate validateClass)
        {
            diagComparingValidate = validateClass;
        }
        /// <summary>
        /// 添加病人诊断对照表
        /// </summary>
        /// <param name="clsListDiagComp">诊断对照实体类列表</param>
        /// <returns>添加的记录数</returns>
        public int InsertPatDiagComparing(
            EMRS.DataModel.IHDPatDiagCompList clsListDiagComp)
        {
            int nRecord = 0;
            try
            {
                // Items are checked and saved one at a time, so a missing field in the third item
                // throws after the first two have already been passed to Save.
                foreach (EMRS.DataModel.IHDPatDiagComp clsDiagComp in clsListDiagComp)
                {
                    // Group code, correspondence code, patient ID and visit ID are all required.
                    // These throws sit inside the try, so they are also logged and wrapped as
                    // CIHDDBException.
                    if (clsDiagComp.strDiagCompGroupCode == null
                        || clsDiagComp.strDiagCompGroupCode == string.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("clsDiagComp.strDiagCompGroupCode");
                    }
                    if (clsDiagComp.strDiagCorrCode == null
                        || clsDiagComp.strDiagCorrCode == string.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("clsDiagComp.strDiagCorrCode");
                    }
                    if (clsDiagComp.strPatientID == null
                        || clsDiagComp.strPatientID == string.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("clsDiagComp.strPatientID");
                    }
                    if (!clsDiagComp.nVisitID.HasValue)
                    {
                        throw new CIHDDBInvalidParamExp("clsDiagComp.nVisitID");
                    }
                    ModelMapping.DiagComparing clsDiagComparing = new ModelMapping.DiagComparing();
                    // A new composite key is built for each item from patient, visit and
                    // comparison group; DiagCorrespondence is the only non-key field set.
                    clsDiagComparing.Id = new ModelMapping.DiagComparingId();
                    clsDiagComparing.Id.PatientId = clsDiagComp.strPatientID;
                    clsDiagComparing.Id.VisitId = clsDiagComp.nVisitID.Value;
                    clsDiagComparing.Id.DiagCompareGroup = clsDiagComp.strDiagCompGroupCode;
                    clsDiagComparing.DiagCorrespondence = clsDiagComp.strDiagCorrCode;
                    diagComparingDAO.Save(clsDiagComparing);
                    // Counts the items passed to Save: a complete list of 5 returns 5, and an
                    // empty list returns 0.
                    nRecord++;
                }
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRecord;
        }
        /// <summary>
        /// 删除病人诊断对照记录
        /// </summary>
        /// <param name="strPatID">病人标识</param>
        /// <param name="nVisitID">住院次数</param>
        /// <returns>删除的记录数</returns>
        public int DeletePatDiagComp(string strPatID, int nVisitID)
        {
            int nRecord = 0;
            try
            {
                // Only the patient ID is checked; nVisitID accepts any int.
                if (strPatID == null ||
                    strPatID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatID");
                }
                // Single quotes in the patient ID are doubled so the value stays inside the HQL
                // string literal, for example "P'01" becomes "P''01". The visit number is an int
                // and is appended directly.
                string strHql = "from DiagComparing a where a.Id.PatientId='"
                    + strPatID.Replace("'", "''") + "' and a.Id.VisitId= " + nVisitID;
                // Returns the count the DAO's Delete reports for the records matched by this
                // query.
                nRecord = diagComparingDAO.Delete(strHql);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRecord;
        }
    }
}
