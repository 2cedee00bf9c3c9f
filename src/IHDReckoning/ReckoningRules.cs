/*
 * Builds Oracle SQL strings to look up groups and their staff and to record a patient's move
 * between groups, then hands each string to the ReckoningDAO given at construction. User-supplied
 * text is quote-escaped with EscapeSqlValue before it is formatted into literals. Each public
 * method logs any exception through AddLog and rethrows it wrapped in CIHDDBException, and the
 * parameter errors thrown inside the try blocks are wrapped the same way.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDReckoning
{
    public class ReckoningRules : CIHDDBBase, IValidatenable<ReckoningValidate>
    {

        #region 字段
        /// <summary>
        /// Set once by the constructor. Every public method builds its SQL and passes it to this
        /// object.
        /// </summary>
        ReckoningDAO clsDAO;
        ReckoningValidate clsValidate;
        #endregion

        #region 构造函数
        public ReckoningRules(ReckoningDAO classDA0)
        {
            clsDAO = classDA0;
        }
        #endregion

        #region IValidatenable<ReckoningValidate> 成员

        public void SetValidate(ReckoningValidate validateClass)
        {
            clsValidate = validateClass;
        }

        #endregion

        #region 医疗组
        /// <summary>
        /// 获取当前工号的医疗组信息
        /// </summary>
        /// <param name="strEmpNo"></param>
        /// <param name="strUserName"></param>
        /// <param name="ihdRecoroinUser"></param>
        /// <returns></returns>
        public int SearchReckoningGroup(string strEmpNo, string strUserName,
            ref IHDRecockoningUser ihdRecoroinUser)
        {
            int iResult = 0;
            try
            {
                //参数有效性
                if (string.IsNullOrEmpty(strEmpNo))
                {
                    throw new CIHDDBInvalidParamExp("strEmpNo");
                }
                if (string.IsNullOrEmpty(strUserName))
                {
                    throw new CIHDDBInvalidParamExp("strUserName");
                }
                // A null ref argument is replaced by a new object, so the DAO always has a target
                // to fill and the caller gets that object back.
                if (ihdRecoroinUser == null)
                    ihdRecoroinUser = new IHDRecockoningUser();

                //获取输入码、医疗组代码和科室代码
                string strSql = "SELECT DISTINCT t.INPUT_CODE,t.GROUP_CODE,t.GROUP_NAME,t.EMP_NO,t.GROUP_DIRECATOR,t.DEPT_CODE ";
                // Because m.emp_no and m.name are compared without (+), only groups that have a
                // staff row for this employee number and name are returned. Groups must also have
                // VALID_INDICATOR equal to 1.
                strSql += " FROM RECKONING_GROUP_DICT t, RECKONING_GROUP_OF_STAFF m WHERE t.GROUP_CODE =m.GROUP_CODE(+) ";
                strSql += "and t.VALID_INDICATOR = 1 and m.emp_no = '{0}' and m.name = '{1}'";
                // Fills {0} and {1} with the escaped values; an employee number such as a'b
                // becomes a''b and stays inside its literal.
                strSql = string.Format(strSql, EscapeSqlValue(strEmpNo), EscapeSqlValue(strUserName));

                iResult = clsDAO.GetReckoningUserInfo(strSql, ref ihdRecoroinUser);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResult;

        }

        /// <summary>
        /// 保存转科日志
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitID"></param>
        /// <param name="strOperator"></param>
        /// <param name="strWardCode"></param>
        /// <param name="strGroupCode"></param>
        /// <param name="strEmpNo"></param>
        /// <param name="strDoctorIncharge"></param>
        /// <returns></returns>
        public int SaveRockoningLog(string strPatientId, int nVisitID, string strOperator, string strWardCode,
                                    string strGroupCode, string strEmpNo, string strDoctorIncharge)
        {
            int iResult = 0;
            try
            {
                //参数有效性
                if (string.IsNullOrEmpty(strPatientId))
                {
                    // Only the patient ID and a positive visit number are checked. The remaining
                    // values may be null, and string.Format then writes them as empty literals.
                    throw new CIHDDBInvalidParamExp("strDbUser");
                }
                if (nVisitID <= 0)
                {
                    throw new CIHDDBInvalidParamExp("nVisitID");
                }
                // Step one closes any open row for this patient visit by stamping
                // TRANSFER_DATE_TIME with the database time. Its affected-row count is ignored.
                string strSql = string.Format(@"update DOCTOR_TRANSFER_LOG Set TRANSFER_DATE_TIME =sysdate Where patient_id ='{0}' AND Visit_id ={1} AND TRANSFER_DATE_TIME is null ", EscapeSqlValue(strPatientId), nVisitID);
                clsDAO.ExcuteSqlCommond(strSql);

                // Step two inserts a new row with a null TRANSFER_DATE_TIME, which the next call's
                // update will close. Running update before insert leaves exactly one open row for
                // the visit after each successful call.
                strSql = @"Insert Into DOCTOR_TRANSFER_LOG ( PATIENT_ID , VISIT_ID , LOG_DATE_TIME , OPERATOR , WARD_CODE , GROUP_CODE , EMP_NO , DOCTOR_IN_CHARGE , TRANSFER_DATE_TIME ) Values ( '{0}' , {1} , sysdate , '{2}' , '{3}' , '{4}' , '{5}' ,'{6}' , null )";
                strSql = string.Format(strSql, EscapeSqlValue(strPatientId),nVisitID,EscapeSqlValue(strOperator),EscapeSqlValue(strWardCode),EscapeSqlValue(strGroupCode),EscapeSqlValue(strEmpNo),EscapeSqlValue(strDoctorIncharge));
                
                // The method returns the insert's affected-row count, not the update's.
                iResult = clsDAO.ExcuteSqlCommond(strSql);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResult;

        }

        /// <summary>
        /// 获取医疗组下拉框所有值
        /// </summary>
        /// <param name="listDoctor"></param>
        /// <returns></returns>
        public int GetReckoningGroupDoctor(ref List<IHDDict> listDoctor)
        {
            int iResult = 0;
            try
            {
                //参数有效性
                if (listDoctor == null)
                    listDoctor = new List<IHDDict>();

                // Unlike SearchReckoningGroup, there is no VALID_INDICATOR filter here, so groups
                // with any indicator value are listed.
                string strSql = "SELECT DISTINCT t.INPUT_CODE,t.GROUP_CODE,t.GROUP_NAME FROM RECKONING_GROUP_DICT t ";
                iResult = clsDAO.GetReckoningGroupDoctor(strSql, ref listDoctor);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResult;
        }


        /// <summary>
        /// 获取成员下拉框的值
        /// </summary>
        /// <param name="strGroupCode"></param>
        /// <param name="listDoctor"></param>
        /// <returns></returns>
        public int GetReckoningMemberDoctor(string strGroupCode, ref List<IHDDict> listDoctor)
        {
            int iResult = 0;
            try
            {
                //参数有效性
                if (string.IsNullOrEmpty(strGroupCode))
                {
                    throw new CIHDDBInvalidParamExp("strGroupCode");
                }
                if (listDoctor == null)
                    listDoctor = new List<IHDDict>();

                // Only the group code limits the rows; DISTINCT drops duplicate pairs of employee
                // number and name.
                string strSql = "SELECT DISTINCT t.EMP_NO,t.NAME FROM RECKONING_GROUP_OF_STAFF t WHERE T.GROUP_CODE = '" + EscapeSqlValue(strGroupCode) + "'";
                iResult = clsDAO.GetReckoningMemberDoctor(strSql, ref listDoctor);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResult;
        }

        /// <summary>
        /// Doubles single quotes the same way as in IHDPatAdtLogDiagListRules, so a'b becomes a''b.
        /// Null stays null, and string.Format renders it as an empty literal.
        /// </summary>
        private static string EscapeSqlValue(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        #endregion
    }
}
