/*
 * Builds a filtered query over outpatient visit records and hands it to the injected DAO, which
 * fills the result list and returns the count. Each non-empty field of the query object adds one
 * equality condition, with text values quote-escaped. Results are ordered by visit date and then
 * by visit number. SetValidate must be called before GetClinicRecords, because the null check on
 * the query goes through the stored validator.
 */
using System;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.LANNEVELDiagTreatAdmin
{
    /// <summary>
    /// 类名：LANNEVELClinicRecRules
    /// 功能说明：门诊病历业务规则处理类
    /// </summary>
    public class LANNEVELClinicRecRules : CIHDDBBase, IValidatenable<LANNEVELClinicRecValidate>
    {
        private LANNEVELClinicRecDAO clsDAO;
        private LANNEVELClinicRecValidate clsValidate;


        #region 构造方法
        public LANNEVELClinicRecRules(LANNEVELClinicRecDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 定义初始化对象
        /// <summary>
        /// Without this call the validator field stays null and GetClinicRecords fails on its first
        /// line.
        /// </summary>
        public void SetValidate(LANNEVELClinicRecValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 获取指定的门诊病历记录
        /// </summary>
        /// <param name="clsClinicRecQry">门诊病历查询条件</param>
        /// <param name="clsListClinicRec">门诊病历记录列表</param>
        /// <returns>0-未找到相关记录，1-找到相关记录</returns>
        public int GetClinicRecords(LANNEVELClinicRecQry clsClinicRecQry, ref LANNEVELClinicRecList clsListClinicRec)
        {
            //验证参数
            if (clsValidate.NullValueOfValidate(clsClinicRecQry))
                throw new CIHDDBInvalidParamExp("clsClinicRecQry");

            int nRet = 0;
            // Only failures from here on are logged and wrapped in CIHDDBException; a null query
            // reaches the caller as CIHDDBInvalidParamExp, neither logged nor wrapped.
            try
            {
                StringBuilder strHQL = new StringBuilder();
                // The base query names tables and columns directly and uses Oracle's (+)
                // outer-join mark, so a visit whose department code has no Dept_Dict row is still
                // returned, with a null department name.
                strHQL.Append(LANNEVELFormatSQL.FormatSQL("select T1.Registering_Date,T1.Visit_Date,T1.Age,T1.Serial_No,T1.Visit_No," +
                    "T1.Charge_Type,T2.Dept_Name,T1.Identity,T1.Insurance_Type,T1.Name,T1.Patient_Id,T1.Sex" +
                    ",T1.Visit_Dept,T1.Doctor,T1.Clinic_Type from {0},{1} where {2}={3}(+)","Clinic_Master T1",
                    "Dept_Dict T2","T1.Visit_Dept","T2.Dept_Code"));

                if (clsClinicRecQry.strChargeType != null && clsClinicRecQry.strChargeType != string.Empty)
                {
                    // EscapeQuote doubles single quotes so a value stays inside one SQL literal:
                    // O'Neil becomes O''Neil.
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Charge_Type",EscapeQuote(clsClinicRecQry.strChargeType)));
                }
                if (clsClinicRecQry.strClinicType != null && clsClinicRecQry.strClinicType != string.Empty)
                {
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Clinic_Type",EscapeQuote(clsClinicRecQry.strClinicType)));
                }
                if (clsClinicRecQry.strDoctor != null && clsClinicRecQry.strDoctor != string.Empty)
                {
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Doctor",EscapeQuote(clsClinicRecQry.strDoctor)));
                }
                if (clsClinicRecQry.strName != null && clsClinicRecQry.strName != string.Empty)
                {
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Name",EscapeQuote(clsClinicRecQry.strName)));
                }
                if (clsClinicRecQry.strPatientID!=null && clsClinicRecQry.strPatientID != string.Empty)
                {
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Patient_Id",EscapeQuote(clsClinicRecQry.strPatientID)));
                }
                if (clsClinicRecQry.strSex != null && clsClinicRecQry.strSex != string.Empty)
                {
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'","T1.Sex",EscapeQuote(clsClinicRecQry.strSex)));
                }
                if (clsClinicRecQry.dtVisitDate != null)
                {
                    // The date text must match the to_date pattern below, so DATE_TIME_FORMAT has
                    // to yield year-month-day and 24-hour time in that layout.
                    string str = clsClinicRecQry.dtVisitDate.Value.ToString(DATE_TIME_FORMAT);
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0} = to_date('"+str+"','yyyy-MM-dd hh24:mi:ss')", "T1.Visit_Date"));
                }
                if (clsClinicRecQry.strVisitDept != null && clsClinicRecQry.strVisitDept != string.Empty)
                {
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}='{1}'", "T1.Visit_Dept", EscapeQuote(clsClinicRecQry.strVisitDept)));
                }
                if (clsClinicRecQry.nVisitNO != null)
                {
                    // The visit number is joined into the pattern before formatting: 3 gives " and
                    // {0}=3", with {0} then bound to T1.Visit_No.
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0}=" + clsClinicRecQry.nVisitNO, "T1.Visit_No"));
                }
                // Unless returned visits are asked for, rows with a Returned_Date are left out;
                // when bSearchReturned is true, no condition on that column is added.
                if(clsClinicRecQry.bSearchReturned==false)
                    strHQL.Append(LANNEVELFormatSQL.FormatSQL(" and {0} is null","T1.Returned_Date"));

                strHQL.Append(LANNEVELFormatSQL.FormatSQL(" order by {0},{1}","T1.Visit_Date","T1.Visit_No"));

                nRet = clsDAO.Load(strHQL.ToString(), ref clsListClinicRec);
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
            // Null passes through as null instead of throwing.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
