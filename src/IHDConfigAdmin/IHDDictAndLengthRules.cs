/*
 * Builds SQL for general dictionary work and runs it through IHDDictAndLengthDAO. It produces
 * lookup lists of departments and stocked drug items, and it reads, clears or inserts rows of a
 * table named by the caller. Each method first rejects missing arguments through the validator, so
 * SetValidate must be called before any of them. Any later failure is logged and rethrown wrapped
 * in CIHDDBException. Query text is assembled from placeholder templates, and string values are
 * quote-escaped wherever they are written as literals.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 字典数据与不同长度字典数据规则类
    /// </summary>
    public class IHDDictAndLengthRules : CIHDDBBase, IValidatenable<IHDDictAndLengthValidate>
    {
        private IHDDictAndLengthDAO clsDAO;

        private IHDDictAndLengthValidate clsValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="clsDAO">字典数据与不同长度字典数据列表数据访问对象类</param>
        public IHDDictAndLengthRules(IHDDictAndLengthDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置字典数据与不同长度字典数据验证类
        /// </summary>
        /// <param name="validateClass">字典数据与不同长度字典数据数据验证类</param>
        public void SetValidate(IHDDictAndLengthValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 显示影号访问科室
        /// </summary>
        /// <param name="clsDictAndLength">字典数据与不同长度字典数据类</param>
        /// <returns>int型,返回从数据库中检索出字典数据与不同长度字典数据的个数</returns>
        public int GetClinicIndexDeptInfo(ref IHDDictAndLength clsDictAndLength)
        {
            int iReturnValue = 0;

            // The argument checks sit outside the try, so they throw CIHDDBInvalidParamExp without
            // wrapping or logging.
            if (clsValidate.NullValueOfValidate(clsDictAndLength)) throw new CIHDDBInvalidParamExp("clsDictAndLength");

            try
            {
                // Joins Dept_Dict with Clinic_Index on department code, so only departments that
                // appear in Clinic_Index are returned. DISTINCT collapses repeats when a
                // department occurs in many index rows, and the rows are ordered by input code.
                string strSQL = @"select DISTINCT {0},{1},{2} from {3},{4} where {5}={6} order by {7}";

                strSQL = IHDFormatSQL.FormatSQL(strSQL, "T1.Dept_Name", "T1.Dept_Code", "T1.Input_Code", "Dept_Dict T1", "Clinic_Index T2", "T2.Clinic_Dept", "T1.Dept_Code", "T1.Input_Code");

                iReturnValue = this.clsDAO.Load(strSQL, ref clsDictAndLength);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }

        /// <summary>
        /// 显示药库名称
        /// </summary>
        /// <param name="strStorage">药库代码</param>
        /// <param name="clsDictAndLength">字典数据与不同长度字典数据类</param>
        /// <returns>int型,返回从数据库中检索出字典数据与不同长度字典数据的个数</returns>
        public int GetDrugStockInfo(string strStorage, ref IHDDictAndLength clsDictAndLength)
        {
            if (clsValidate.NullValueOfValidate(strStorage)) throw new CIHDDBInvalidParamExp("strStorage");
            if (clsValidate.NullValueOfValidate(clsDictAndLength)) throw new CIHDDBInvalidParamExp("clsDictAndLength");

            int iReturnValue = 0;

            try
            {
                // Lists price items of class A whose item code equals a drug code in the price
                // list. A matching stock row must exist in the given storage, agreeing with that
                // price entry on drug code, spec, firm and units, with Supply_Indicator 1. The
                // price entry must also have started, and have either no stop date or a stop date
                // after the database's sysdate. The storage code fills {22}, the only
                // caller-supplied value, inside quotes.
                string strSQL = @"select {0},{1},{2} from {3} where {4}='A' and exists ( select null from {5},{6} where {7}={8} and {9}={10} and {11}={12} and {13}={14} and {15}<=sysdate and {16}={17} and (sysdate<{18} or {19} is null) and {20}='1' and {21}='{22}') order by {23}";

                strSQL = IHDFormatSQL.FormatSQL(strSQL, "T1.Item_Name", "T1.Item_Code", "T1.Input_Code", "Price_Item_Name_Dict T1", "T1.Item_Class", "Drug_Price_List T2", "Drug_Stock T3", "T3.Drug_Code", "T2.Drug_Code", "T3.Package_Spec", "T2.Drug_Spec", "T3.Firm_Id", "T2.Firm_Id", "T3.Package_Units", "T2.Units", "T2.Start_Date", "T1.Item_Code", "T2.Drug_Code", "T2.Stop_Date", "T2.Stop_Date", "T3.Supply_Indicator", "T3.Storage", EscapeSqlValue(strStorage), "T1.Input_Code");

                iReturnValue = this.clsDAO.Load(strSQL, ref clsDictAndLength);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }

        /// <summary>
        /// 显示字典表中的全部数据
        /// </summary>
        /// <param name="strTableName">返回字典表名称</param>
        /// <param name="clsListDictInfo">字典数据列表类</param>
        /// <returns>int型,返回从数据库中检索出字典表的个数</returns>
        public int GetDictInfo(string strTableName, ref DictInfoList clsListDictInfo)
        {
            if (clsValidate.NullValueOfValidate(strTableName)) throw new CIHDDBInvalidParamExp("strTableName");
            if (clsValidate.NullValueOfValidate(clsListDictInfo)) throw new CIHDDBInvalidParamExp("clsListDictInfo");

            int iReturnValue = 0;

            try
            {
                // Every column of every row in the named table is read into the caller's list.
                string strSQL = @"select * from {0}";

                strSQL = IHDFormatSQL.FormatSQL(strSQL, strTableName);

                iReturnValue = this.clsDAO.GetDictInfo(strSQL, ref clsListDictInfo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }

        /// <summary>
        /// 清除字典表数据
        /// </summary>
        /// <param name="strTableName">字典表名称</param>
        /// <returns>int型,返回从数据库中删除的字典表记录数</returns>
        public int DeleteTable(string strTableName)
        {
            if (clsValidate.NullValueOfValidate(strTableName)) throw new CIHDDBInvalidParamExp("strTableName");

            int iReturnValue = 0;

            try
            {
                // Removes all rows of the named table with no condition; the DAO's result is
                // returned as the deleted count.
                string strSQL = @"delete from {0}";

                strSQL = IHDFormatSQL.FormatSQL(strSQL, strTableName);

                iReturnValue = this.clsDAO.ExcuteSQL(strSQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }

        /// <summary>
        /// 插入字典表数据
        /// </summary>
        /// <param name="strTableName">字典表名称</param>
        /// <param name="obj">数组参数 传递字典表信息</param>
        /// <returns>int型,返回从数据库中插入的字典表记录数</returns>
        public int InsertTable(string strTableName, object[] obj)
        {
            if (clsValidate.NullValueOfValidate(strTableName)) throw new CIHDDBInvalidParamExp("strTableName");

            int iReturnValue = 0;

            try
            {
                string strSQL = @"insert into {0} values ";

                string strTemp = string.Empty;

                // Strings and chars are written as quoted literals with inner quotes doubled, and
                // every other value is written unquoted. For example, an array holding A'B and 3
                // gives ('A''B',3). A null array fails at obj.Length inside the try and is
                // reported as CIHDDBException.
                for (int i = 0; i < obj.Length; i++)
                {
                    if (obj[i] is string || obj[i] is char)
                    {
                        strTemp = strTemp + IHDFormatSQL.FormatSQL("'{0}',", EscapeSqlValue(obj[i].ToString()));
                    }
                    else
                    {
                        strTemp = strTemp + IHDFormatSQL.FormatSQL("{0},", obj[i]);
                    }
                }

                // The trailing comma is trimmed and the list wrapped in parentheses only when
                // there is at least one value; an empty array leaves the statement ending at
                // "values ".
                if (strTemp.Length > 0)
                {
                    strTemp = strTemp.TrimEnd(','); ;
                    strTemp = "(" + strTemp + ")";
                }

                strSQL = strSQL + strTemp; ;

                // The table name goes in last, filling the {0} kept from the template after the
                // value list was appended.
                strSQL = IHDFormatSQL.FormatSQL(strSQL, strTableName);

                iReturnValue = this.clsDAO.ExcuteSQL(strSQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }

        /// <summary>
        /// 转义查询字符串中的单引号
        /// </summary>
        /// <param name="strValue">查询值</param>
        /// <returns>转义后的查询值</returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Doubles single quotes so a string value stays one literal; a null value stays null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
