/*
 * Reads the charge type dictionary through the injected DAO: the full list, the ChargeWay value
 * for a type name, and the CheckDrug flag for a type name. It also draws the next value of an
 * Oracle visit number sequence. Each method builds its query text, hands it to the matching DAO
 * method, and on any exception logs it and rethrows it wrapped in CIHDDBException. SetValidate
 * must be called before the methods that check arguments, because they call through the validator
 * field.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.ELVARELDictAdmin
{
    public class ChargeTypeDictRules:CIHDDBBase,IValidatenable<ChargeTypeDictValidate>
    {
        //数据库操作对象
        private ChargeTypeDictDAO classDictDAO;
        //验证类
        private ChargeTypeDictValidate classDictValidate;

        //构造函数
        public ChargeTypeDictRules(ChargeTypeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        ///设置验证类
        public void SetValidate(ChargeTypeDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取发票类型信息列表
        /// </summary>
        /// <param name="clsListChargeType">医疗保障信息表</param>
        /// <returns>小于0异常，等于0没有记录，大于0数量</returns>
        public int GetChargeTypeList(ref IHDChargeTypeList clsListChargeType)
        {
            int nRecordCount = 0;
            if (!classDictValidate.NullValueOfValidate(clsListChargeType))
            {
                throw (new CIHDDBInvalidParamExp("clsListChargeType"));
            }

            // Selects four properties rather than whole entities, so each result row holds values
            // in this order: serial number, code, name, price indicator.
            string strSql = "select table.SerialNo,"
                            +"table.ChargeTypeCode,"
                            +"table.ChargeTypeName,"
                            +"table.ChargePriceIndicator from ChargeTypeDict table";
            try
            {
                nRecordCount = this.classDictDAO.Load(strSql, ref clsListChargeType);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }

        /// <summary>
        /// 获取看诊次序号
        /// </summary>
        /// <param name="nVisitNo">看诊次数序号</param>
        /// <returns>=0成功 异常抛异常</returns>
        public int FetchVisitNo(ref int nVisitNo)
        {
            // Starts at 1 but is replaced by the DAO's return value whenever the call completes;
            // on failure the method throws instead of returning it.
            int nResult = 1;
            // Oracle syntax: reads Nextval of the visit_no sequence from the one-row dual table,
            // so every call consumes one sequence value even if the caller discards it.
            string strSql = "select visit_no.Nextval FROM dual";

            try
            {
                nResult = this.classDictDAO.FetchVisitNo(strSql, ref nVisitNo);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nResult;
        }

        /// <summary>
        /// 获取收费代码患者类别
        /// </summary>
        /// <param name="strChargeTypeName">患者收费类别内容</param>
        /// <param name="nChargeType">医疗保障类别</param>
        /// <returns>小于0异常，等于0没有记录</returns>
        public int GetChargeTypeByName(string strChargeTypeName, ref int nChargeType)
        {
            int nRecordCount = 0;
            if (!classDictValidate.NullValueOfValidate(strChargeTypeName))
            {
                throw (new CIHDDBInvalidParamExp("strChargeTypeName"));    
            }

            // Single quotes in the name are doubled before it goes inside the quoted literal, so a
            // name like A'B becomes A''B and stays one string value. The query returns the
            // ChargeWay column for that name.
            string strSql = string.Format("select table.ChargeWay from ChargeTypeDict table "
                                        +"where table.ChargeTypeName='{0}'",strChargeTypeName.Replace("'", "''"));
            
            try
            {
                nRecordCount = this.classDictDAO.GetChargeTypeByName(strSql, ref nChargeType);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }

        /// <summary>
        /// 获取代办药标志
        /// </summary>
        /// <param name="chCheckDrug">代办药标志</param>
        /// <returns>小于0异常，等于0没有记</returns>
        public int GetCheckDrug(string strChargeType, ref char chCheckDrug)
        {
            int nRecordCount = 0;
            if (!classDictValidate.NullValueOfValidate(strChargeType))
            {
                throw (new CIHDDBInvalidParamExp("strChargeType"));
            }
            // The format fills in the column, the entity with its alias, the filter column and the
            // quote-doubled type name; only the last placeholder takes caller input.
            string strSql = string.Format("select {0} from {1} where {2}='{3}'",
                                          "table.CheckDrug", "ChargeTypeDict table",
                                          "table.ChargeTypeName", strChargeType.Replace("'", "''"));
            try
            {
                // The char overload of Load writes the flag into chCheckDrug, and its return value
                // is the record count.
                nRecordCount = this.classDictDAO.Load(strSql, ref chCheckDrug);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }


    }
}
