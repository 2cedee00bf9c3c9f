/*
 * Builds the HQL for one exam's items, optionally narrowed by item ID and patient local ID, and
 * passes it to ExamMasterItemsDAO to fill the caller's list. The validator set through SetValidate
 * is needed for the two opening checks. Those checks run before the try, so their failures are not
 * logged. Errors while building or loading are logged and wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    public class ExamMasterItemsRules : CIHDDBBase, IValidatenable<ExamMasterItemsValidate>
    {
        private ExamMasterItemsDAO clsDAO;
        private ExamMasterItemsValidate clsValidate;
        
        public ExamMasterItemsRules(ExamMasterItemsDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(ExamMasterItemsValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        //查询项目信息列表
        public int GetExamMasterItemList(IHDExamMasterItemQry clsPatExamMasterItemsQry, ref IHDExamMasterItemsList clsPatExamMasterItemsList)
        {
            if (clsValidate.NullValueOfValidate(clsPatExamMasterItemsQry)) throw new CIHDDBInvalidParamExp("clsPatExamMasterItemsQry");
            if (clsValidate.NullValueOfValidate(clsPatExamMasterItemsQry.strExamNo)) throw new CIHDDBInvalidParamExp("clsPatExamMasterItemsQry.strExamNo");
          
            int nResult = 0;
            try
            {
                string strSQL = "from {0} where {1}='{2}'";
                // The exam number has its quotes doubled and is placed between single quotes.
                strSQL = IHDFormatSQL.FormatSQL(
                    strSQL,
                    "ExamMasterItems T1",
                    "T1.ExamNo",
                    clsPatExamMasterItemsQry.strExamNo.Replace("'", "''"));
                // Null and empty item IDs both skip this filter.
                if (clsPatExamMasterItemsQry.strItemID != null && clsPatExamMasterItemsQry.strItemID != string.Empty)
                {
                    // The item ID is appended without quotes or quote doubling, so "12" adds " and
                    // T1.ItemId = 12". The value must therefore already be a valid literal for
                    // T1.ItemId.
                    strSQL += IHDFormatSQL.FormatSQL(
                          " and {0} = {1}",
                          "T1.ItemId",
                          clsPatExamMasterItemsQry.strItemID);
                }

                // The same rule as for the item ID applies: only a non-empty value adds the
                // filter, and it is inserted unquoted.
                if (clsPatExamMasterItemsQry.strPatientLocalID != null && clsPatExamMasterItemsQry.strPatientLocalID != string.Empty)
                {
                    strSQL += IHDFormatSQL.FormatSQL(
                         " and {0} = {1}",
                         "T1.PatientLocalId",
                         clsPatExamMasterItemsQry.strPatientLocalID);
                }
                nResult = clsDAO.Load(strSQL, ref clsPatExamMasterItemsList);
             }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
    }
}
