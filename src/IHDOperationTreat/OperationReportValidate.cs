/*
 * Checks the arguments of operation report operations. Each method returns the names of missing
 * arguments, each ended by a semicolon, or an empty string when nothing is missing. Callers test
 * the result for emptiness rather than catching exceptions.
 */
using EMRS.DataModel;
using System.Text;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术记录信息表ScheduleOperationReport信息表的参数校验
    /// </summary>
    public class OperationReportValidate
    {
        /// <summary>
        /// 删除手术记录信息的参数校验
        /// </summary>
        /// <param name="strOperationNo">手术编号\通常从检验信息表ScheduledOperationName得到</param>
        /// <param name="strDocumentType">文件类型\通常从检验信息表ScheduledOperationName得到</param>
        /// <returns>invalid则返回错误信息</returns>
        public string DeleteOperationReportValidate(string strOperationNo, string strDocumentType)
        {
            StringBuilder sb = new StringBuilder();
            // For example, with strOperationNo null and strDocumentType empty the result is
            // "strOperationNo;strDocumentType;"; with both set it is empty.
            if (strOperationNo == null || strOperationNo == string.Empty) sb.Append("strOperationNo;");
            if (strDocumentType == null || strDocumentType == string.Empty) sb.Append("strDocumentType;");
            return sb.ToString();
        }

        /// <summary>
        /// 查询最大的ItemNo (nMaxItemNo) 的参数校验
        /// </summary>
        /// <param name="strOperationNo">手术编号\通常从检验信息表ScheduledOperationName得到</param>
        /// <returns>invalid则返回错误信息</returns>
        public string GetMaxItemNoValidate(string strOperationNo)
        {
            StringBuilder sb = new StringBuilder();
            // Uses the same null-or-empty rule as the delete check, covering only the operation
            // number.
            if (strOperationNo == null || strOperationNo == string.Empty) sb.Append("strOperationNo;");
            return sb.ToString();
        }

        /// <summary>
        /// 更新手术记录信息的参数校验
        /// </summary>
        /// <param name="clsOperationReport">手术记录信息</param>
        /// <returns>invalid则返回错误信息</returns>
        public string UpdateOperationReportValidate(IHDOperationReport clsOperationReport)
        {
            StringBuilder sb = new StringBuilder();
            // The report object itself is not tested for null, so callers must pass a non-null
            // instance.
            if (clsOperationReport.strOperationNo == null || clsOperationReport.strOperationNo == string.Empty) sb.Append("clsOperationReport.strOperationNo;");
            // nItemNo is nullable and only a missing value fails, so an item number of 0 passes.
            if (!clsOperationReport.nItemNo.HasValue) sb.Append("clsOperationReport.nItemNo;");                        
            return sb.ToString();
        }

        /// <summary>
        /// 插入手术记录信息的参数校验
        /// </summary>
        /// <param name="clsOperationReport">手术记录信息</param>
        /// <returns>invalid则返回错误信息</returns>
        public string InsertOperationReportValidate(IHDOperationReport clsOperationReport)
        {
            StringBuilder sb = new StringBuilder();
            // Identical to the update check: the operation number must be non-empty and the item
            // number must be set.
            if (clsOperationReport.strOperationNo == null || clsOperationReport.strOperationNo == string.Empty) sb.Append("clsOperationReport.strOperationNo;");
            if (!clsOperationReport.nItemNo.HasValue) sb.Append("clsOperationReport.nItemNo;");            
            return sb.ToString();
        }

        /// <summary>
        /// 查询手术记录信息的参数校验
        /// </summary>
        /// <param name="clsOperationReportQry">查询条件</param>
        /// <param name="clsListOperationReport">手术记录信息集合</param>
        /// <returns>invalid则返回错误信息</returns>
        public string SearchOperationReportValidate(IHDOperationReportQry clsOperationReportQry, IHDOperationReportList clsListOperationReport)
        {
            StringBuilder sb = new StringBuilder();
            // Only the two objects are checked for null; none of the query's fields are inspected
            // here.
            if (clsOperationReportQry == null)  sb.Append("clsOperationReportQry;");
            if (clsListOperationReport == null) sb.Append("clsListOperationReport;"); 
            return sb.ToString();
        }
    }
}
