/*
 * Totals a patient's prepayments by composing an aggregate query over PrepaymentRcpt and passing
 * it to PrepaymentRcptDAO, which writes the sum into the caller's ref amount. The patient ID is
 * required, and it is quote-escaped before it is placed into the query text.
 */
using System;
using ModelMapping;
using DataDeal.LANNEVELChargeInfo;
using EMRS.DataModel;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 预交金规则类
    /// </summary>
    public class PrepaymentRcptRules : CIHDDBBase, IValidatenable<PrepaymentRcptValidate>
    {
        private PrepaymentRcptDAO classDictDAO;

        private PrepaymentRcptValidate classDictValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="classDictDAO">预交金数据访问对象类</param>
        public PrepaymentRcptRules(PrepaymentRcptDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }


        /// <summary>
        /// 设置预交金数据验证类
        /// </summary>
        /// <param name="validateClass">预交金数据验证类</param>
        public void SetValidate(PrepaymentRcptValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 取出一条指定编码的预交金信息
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="dAmount">预交金金额</param>
        /// <returns>int 类型 返回取出的预交金个数</returns>
        public int GetPrepaymentRcptAmount(string strPatientID, ref double dAmount)
        {
            int iReturnValue = 0;
            try
            {
                // This check throws inside the try, so an empty or null ID reaches the caller as
                // CIHDDBException after logging, not as the bare parameter exception.
                if (strPatientID == null || strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }
                // Sums Amount for one patient, leaving out rows whose TransactType is 作废. The
                // patient ID fills placeholder {4}, the only placeholder wrapped in quotes.
                string strSQL = "select sum({0}) from {1} where {2}='{4}' and {3}<>'作废'";
                string strAmountSQLInfo = IHDFormatSQL.FormatSQL(strSQL, "t.Amount", "PrepaymentRcpt t", "t.PatientId", "t.TransactType", EscapeHqlValue(strPatientID));
                iReturnValue = classDictDAO.GetPrepaymentRcptAmount(strAmountSQLInfo, ref dAmount);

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
        private static string EscapeHqlValue(string strValue)
        {
            // Doubles single quotes so the patient ID cannot end the literal early; a null value
            // stays null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
