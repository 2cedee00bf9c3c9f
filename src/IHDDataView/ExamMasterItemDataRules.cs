/*
 * Loads the lab-result rows of ExamMasterItemData for one exam number. The patient local id
 * narrows the rows further when it is given. Inputs are checked with the validator set through
 * SetValidate, the HQL is built as text and run by ExamMasterItemDataDAO.Load, and failures are
 * logged and rethrown as CIHDDBException.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    /// <summary>
    /// [ELVARELExamMasterItemDataCache]：检验主要数据视图临时表数据操作类
    /// </summary>
    public class ExamMasterItemDataRules : CIHDDBBase, IValidatenable<ExamMasterItemDataValidate>
    {
        private ExamMasterItemDataDAO clsDAO;

        private ExamMasterItemDataValidate clsValidate;

        public ExamMasterItemDataRules(ExamMasterItemDataDAO clsDAO) 
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(ExamMasterItemDataValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        /// <summary>
        /// 功能：查询检验主要数据视图临时表数据
        /// </summary>
        /// <param name="clsExamMasterItemDataQry">参数[IN]：检验结果查询类</param>
        /// <param name="clsListExamMasterItemData">参数[OUT]：检验结果类接口列表</param>
        /// <returns>大于等于0：成功；<0：失败。</returns>
        public int GetExamMasterItemDataList(IHDExamMasterItemDataQry clsExamMasterItemDataQry, ref IHDExamMasterItemDataList clsListExamMasterItemData)
        {
            // The query object is checked before its exam number is read. The exam number is
            // required, while the patient id is optional.
            if (clsValidate.NullValueOfValidate(clsExamMasterItemDataQry)) throw new CIHDDBInvalidParamExp("clsExamMasterItemDataQry");
            if (clsValidate.NullValueOfValidate(clsExamMasterItemDataQry.strExamNo)) throw new CIHDDBInvalidParamExp("clsExamMasterItemDataQry.strExamNo");

            int nResult = 0;
            try
            {
                //检索检验结果
                string strHQL = "from {0} where {1}='{2}'";
                // The exam number is quoted, with apostrophes doubled.
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "ExamMasterItemData T1", "T1.ExamNo", clsExamMasterItemDataQry.strExamNo.Replace("'", "''"));
                if ((clsExamMasterItemDataQry.strPatientLocalID != null) && (clsExamMasterItemDataQry.strPatientLocalID != string.Empty))
                {
                    // The patient id is appended as written, without quotes, so it is compared as
                    // a bare literal. For example, 123 adds "and T1.PatientLocalId = 123".
                    strHQL += IHDFormatSQL.FormatSQL(" and {0} = {1}", "T1.PatientLocalId", clsExamMasterItemDataQry.strPatientLocalID);
                }
                // Returns the DAO's result, and the DAO fills the list by reference.
                nResult = clsDAO.Load(strHQL, ref clsListExamMasterItemData);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
    }
}
