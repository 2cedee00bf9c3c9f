/*
 * Validates the arguments of the operation data query, insert-or-update and delete operations.
 * Each method collects the names of missing values, each followed by a semicolon, and returns an
 * empty string when all are present, so a non-empty result means the call should not go ahead.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术数据验证类
    /// </summary>
    public class OperationItemDataValidate
    {
        /// <summary>
        /// 查询查项验证
        /// </summary>
        /// <param name="clsOperationItemDataQry">查询参数</param>
        /// <param name="clsListOperationItemData">查询结果</param>
        /// <returns>验证信息</returns>
        public string GetOperationItemDataValidate(IHDOperationItemDataQry clsOperationItemDataQry,
                                                   IHDOperationItemDataList clsListOperationItemData)
        {
            StringBuilder stb = new StringBuilder();
            // The two arguments are checked independently, so when both are null the result is
            // "clsOperationItemDataQry;clsListOperationItemData;".
            if (clsOperationItemDataQry == null)
            {
                stb.Append("clsOperationItemDataQry;");
            }
            if (clsListOperationItemData == null)
            {
                stb.Append("clsListOperationItemData;");
            }
            return stb.ToString();
        }

        /// <summary>
        /// 插入或更新手术数据验证
        /// </summary>
        /// <param name="clsOperationItemData">手术数据</param>
        /// <returns>验证信息</returns>
        public string InsertOperationItemDataValidate(IHDOperationItemData clsOperationItemData)
        {
            StringBuilder stb = new StringBuilder();
            if (clsOperationItemData == null)
            {
                stb.Append("clsOperationItemData;");
                // Returns at once for a null model, since its fields cannot be read.
                return stb.ToString();
            }
            // Both the reference serial number and the serial number are needed; a model missing
            // both reports both names, in that order.
            if (clsOperationItemData.strRefSerialNo == null || clsOperationItemData.strRefSerialNo == String.Empty)
            {
                stb.Append("clsOperationItemData.strRefSerialNo;");
            }
            if (!clsOperationItemData.lSerialNo.HasValue)
            {
                stb.Append("clsOperationItemData.lSerialNo;");
            }
            return stb.ToString();
        }

        /// <summary>
        /// 删除手术数据验证
        /// </summary>
        /// <param name="clsOperationItemDataQry">手术数据Qry</param>
        /// <returns>验证信息</returns>
        public string DeleteOperationItemDataValidate(IHDOperationItemDataQry clsOperationItemDataQry)
        {
            StringBuilder stb = new StringBuilder();
            if (clsOperationItemDataQry == null)
            {
                stb.Append("clsOperationItemDataQry;");
                return stb.ToString();
            }
            // A delete keys on the reference serial number alone; an empty string counts as
            // missing, as null does.
            if (clsOperationItemDataQry.strRefSerialNo == null || clsOperationItemDataQry.strRefSerialNo == String.Empty)
            {
                stb.Append("clsOperationItemDataQry.strRefSerialNo;");
            }
            return stb.ToString();
        }
    }
}
