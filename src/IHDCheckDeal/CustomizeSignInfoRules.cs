/*
 * Reads lab results for one patient and returns them as custom vital-sign records, by building an
 * HQL query and passing it to the injected CustomizeSignInfoDAO. Both public methods build the
 * same query. It joins LabTestMaster to LabResult on TestNo and filters by patient, by visit when
 * one is given, and by any listed report item names. It also limits the result time to a start and
 * end date. The caller's list is cleared first and then filled by the DAO, and any failure,
 * including a rejected argument, is logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    public class CustomizeSignInfoRules : CIHDDBBase, IValidatenable<CustomizeSignInfoValidate>
    {
        #region 业务中需要引用的变量

        private CustomizeSignInfoDAO classDictDAO;
        private CustomizeSignInfoValidate classDictValidate;
        #endregion

        #region 构造函数

        /// <param name="classDictDAO"></param>
        public CustomizeSignInfoRules(CustomizeSignInfoDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        #endregion

        #region IValidatenable<CustomizeSignInfoValidate> 成员

        /// <summary>
        /// 注释：自定义生命体征信息的输入验证
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(CustomizeSignInfoValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion

        #region 成员方法
        /// <summary>
        /// 注释：获取自定义生命体征信息列表
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="nVisitID">就诊次数没有为null</param>
        /// <param name="dtStartDate">查询开始时间</param>
        /// <param name="dtEndDate">查询结束时间</param>
        /// <param name="listItemName">项目名称数组</param>
        /// <param name="clsListVitalSignsRec">ListVitalSignsRec结构</param>
        /// <returns>返回取出的记录数</returns>
        public int GetCustomizeSignInfo(string strPatientID, int? nVisitID, DateTime dtStartDate, DateTime dtEndDate, List<string> listItemName, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            int nTotalCount = 0;
            try
            {
                // Clearing happens before the argument checks, so even a rejected call leaves the
                // caller's list empty; a null list raises NullReferenceException here, which the
                // catch below turns into CIHDDBException.
                clsListVitalSignsRec.Clear();
                if (string.IsNullOrEmpty(strPatientID))
                {
                    // This is thrown inside the try, so the caller receives it logged and wrapped
                    // in CIHDDBException rather than as CIHDDBInvalidParamExp itself.
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }
                if (null == listItemName)
                {
                    throw new CIHDDBInvalidParamExp("listItemName");
                }
                // Single quotes in the patient ID are doubled so the value stays inside its quoted
                // HQL literal; each result row is a matching LabTestMaster and LabResult pair.
                string strhql = "select a,b from LabTestMaster a,LabResult b where  a.TestNo = b.Id.TestNo and a.PatientId='" + strPatientID.Replace("'", "''") + "'";
                string strName = string.Empty;
                if (nVisitID != null)
                {
                    // The visit number is written as a quoted literal, so visit 3 appends and
                    // a.VisitId='3'; with null the query covers every visit of the patient.
                    strhql += " and a.VisitId='" + nVisitID + "'";
                }
                // An empty list adds no item filter, so every lab result in the time window is
                // returned.
                if (listItemName != null && listItemName.Count > 0)
                {
                    foreach (string str in listItemName)
                    {
                        // Each name becomes one equality term followed by or, and a null name is
                        // compared against an empty string.
                        strName += " b.ReportItemName= '" + (str ?? string.Empty).Replace("'", "''") + "' or";
                    }
                    if (strName.Length > 0)
                    {
                        // This drops the trailing " or" (three characters) and wraps the terms, so
                        // names T and P give and ( b.ReportItemName= 'T' or b.ReportItemName=
                        // 'P').
                        strName = strName.Substring(0, strName.Length - 3);
                        strName = " and (" + strName + ")";
                        strhql += strName;
                    }
                }
                // Both bounds are inclusive, and to_date parses the text made with
                // DATE_TIME_FORMAT using the mask shown, so the two formats must agree.
                strhql += " and b.ResultDateTime>=to_date('" + dtStartDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                strhql += " and b.ResultDateTime<=to_date('" + dtEndDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                nTotalCount = classDictDAO.Load(strhql, ref clsListVitalSignsRec);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nTotalCount;
        }

        /// <summary>
        /// 注释：获取自定义生命体征信息列表
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="nVisitID">就诊次数没有为null</param>
        /// <param name="dtStartDate">查询开始时间</param>
        /// <param name="dtEndDate">查询结束时间</param>
        /// <param name="listItemName">项目名称数组</param>
        /// <param name="clsListVitalSignsRec">ListVitalSignsRec结构</param>
        /// <returns>返回取出的记录数</returns>
        public int GetCustomizeSignInfo_forEHR(string strPatientID, int? nVisitID, DateTime dtStartDate, DateTime dtEndDate, List<string> listItemName, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            // The checks, the query text and the exception wrapping are the same as in
            // GetCustomizeSignInfo, but the two bodies share no code, so a change to the filter
            // has to be made in both.
            int nTotalCount = 0;
            try
            {
                clsListVitalSignsRec.Clear();
                if (string.IsNullOrEmpty(strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }
                if (null == listItemName)
                {
                    throw new CIHDDBInvalidParamExp("listItemName");
                }
                string strhql = "select a,b from LabTestMaster a,LabResult b where  a.TestNo = b.Id.TestNo and a.PatientId='" + strPatientID.Replace("'", "''") + "'";
                string strName = string.Empty;
                if (nVisitID != null)
                {
                    strhql += " and a.VisitId='" + nVisitID + "'";
                }
                if (listItemName != null && listItemName.Count > 0)
                {
                    foreach (string str in listItemName)
                    {
                        strName += " b.ReportItemName= '" + (str ?? string.Empty).Replace("'", "''") + "' or";
                    }
                    if (strName.Length > 0)
                    {
                        strName = strName.Substring(0, strName.Length - 3);
                        strName = " and (" + strName + ")";
                        strhql += strName;
                    }
                }
                strhql += " and b.ResultDateTime>=to_date('" + dtStartDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                strhql += " and b.ResultDateTime<=to_date('" + dtEndDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                nTotalCount = classDictDAO.Load(strhql, ref clsListVitalSignsRec);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nTotalCount;
        }
        #endregion
    }
}
