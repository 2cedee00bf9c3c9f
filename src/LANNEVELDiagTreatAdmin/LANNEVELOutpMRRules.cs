/*
 * Builds a query for stored outpatient medical records and passes it to the injected DAO, which
 * fills the result list and returns the count. The query joins each record to the patient master
 * index by patient ID and selects the whole record with the patient's sex. It adds a condition for
 * each supplied doctor, patient ID, visit date or visit number. The validator set through
 * SetValidate performs the null check, so it has to be set first.
 */
using System;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELDiagTreatAdmin
{
    /// <summary>
    /// 类名：LANNEVELOutpMRRules
    /// 功能说明：病历存储业务规则处理类
    /// </summary>
    public class LANNEVELOutpMRRules : CIHDDBBase, IValidatenable<LANNEVELOutpMRValidate>
    {
        private LANNEVELOutpMRDAO clsDAO;
        private LANNEVELOutpMRValidate clsValidate;

        #region 构造方法
        public LANNEVELOutpMRRules(LANNEVELOutpMRDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 定义初始化对象
        public void SetValidate(LANNEVELOutpMRValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 获取指定的门诊病历
        /// </summary>
        /// <param name="clsOutpMRQry">门诊病历查询条件</param>
        /// <param name="clsListOutpMR">门诊病历列表</param>
        /// <returns>0-未找到相应记录，1-找到相关记录</returns>
        public int GetOutpMRs(LANNEVELOutpMRQry clsOutpMRQry, ref LANNEVELOutpMRList clsListOutpMR)
        {
            //验证参数
            if (clsValidate.NullValueOfValidate(clsOutpMRQry))
                throw new CIHDDBInvalidParamExp("clsOutpMRQry");

            int nRet = 0;
            try
            {
                StringBuilder strHQL = new StringBuilder();

                // The join is written in the where clause with no outer-join mark, so a record
                // whose patient ID has no index entry is not returned.
                strHQL.Append(LANNEVELFormatSQL.FormatSQL("select T1,T2.Sex from {0},{1} where {2}={3}","OutpMr T1","PatMasterIndex T2",
                    "T1.PatientId","T2.PatientId"));
                if (clsOutpMRQry.strDoctor != null && clsOutpMRQry.strDoctor != string.Empty)
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Doctor",EscapeQuote(clsOutpMRQry.strDoctor)));
                if (clsOutpMRQry.strPatientID != null && clsOutpMRQry.strPatientID != string.Empty)
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.PatientId",EscapeQuote(clsOutpMRQry.strPatientID)));
                if (clsOutpMRQry.dtVisitDate != null)
                {
                    string str = clsOutpMRQry.dtVisitDate.Value.ToString(DATE_TIME_FORMAT);
                    // Visit date and visit number are parts of the composite key and are reached
                    // through T1.Id; the date text must fit the To_Date pattern.
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}=To_Date('"+str+"','yyyy-MM-dd hh24:mi:ss')", "T1.Id.VisitDate"));
                }
                if (clsOutpMRQry.nVisitNO != null)
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}=" + clsOutpMRQry.nVisitNO, "T1.Id.VisitNo"));

                nRet = clsDAO.Load(strHQL.ToString(), ref clsListOutpMR);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }

        /// <summary>
        /// 转义查询字符串中的单引号
        /// </summary>
        private static string EscapeQuote(string strValue)
        {
            // Doubles single quotes, so O'Neil becomes O''Neil and stays one literal; null is
            // returned unchanged.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
