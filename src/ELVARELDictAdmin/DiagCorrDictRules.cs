/*
 * Loads the diagnosis-outcome dictionary into a list the caller supplies. The validator from
 * SetValidate must be set first, because the null-list check runs through it outside the try
 * block. The query is a four-column projection handed to the DAO's Load, whose row mapping has to
 * match that column order. Failures inside the load are logged and wrapped in CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.ELVARELDictAdmin
{
    public class DiagCorrDictRules : CIHDDBBase, IValidatenable<DiagCorrDictValidate>
    {
        private DiagCorrDictDAO classDictDAO;
        private DiagCorrDictValidate classDictValidate;
        public DiagCorrDictRules(DiagCorrDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(DiagCorrDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
       
        /// <summary>
        /// 获得疾病转归字典列表
        /// </summary>
        /// <param name="clsListDiagCorr">返回疾病转归字典列表</param>
        /// <returns>操作成功或失败</returns>
        public int GetDiagCorrList(ref IHDDiagCorrList clsListDiagCorr)
        {
            int result = 0;

            if (!classDictValidate.NullValueOfValidate(clsListDiagCorr))
            {
                throw new CIHDDBInvalidParamExp("clsListDiagCorr");
            }

            // The query selects four columns in the order SerialNo, DiagCorrName, DiagCorrCode,
            // InputCode, rather than whole entities. It has no order by clause, so the row order
            // is whatever the database returns.
            string strHql = string.Format("select {0},{1},{2},{3} from {4}", "table.SerialNo", "table.DiagCorrName", "table.DiagCorrCode", "table.InputCode", "DiagCorrDict table");
            try
            {
                // The count returned comes straight from the DAO.
                result = classDictDAO.Load(strHql, ref clsListDiagCorr);
            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }


            return result;
        }
    }
}
