/*
 * Turns nurse record image sheet data from the caller's model into NHibernate entities and writes
 * or deletes them through NurserecordImagesheetDAO. The DAO arrives through the constructor and
 * the validator through SetValidate; both public methods call the validator without a null check,
 * so SetValidate must run first. Saving copies fields onto a new entity with a composite key and
 * merges it, while deleting builds an HQL string from whichever query filters are set. Either
 * method logs any exception, including its own parameter errors, and rethrows it wrapped in
 * CIHDDBException.
 */
using EMRS.DataModel;
using ModelMapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataDeal.IHDNurseTreat {
    /// <summary>
    /// 描述:护理记录单内容集的业务类，用于处理护理记录单内容集相关的业务逻辑
    /// </summary>
    public class NurserecordImagesheetRules : CIHDDBBase, IValidatenable<NurserecordImagesheetValidate> {
        //声明护理记录单内容集DAO类 
        NurserecordImagesheetDAO clsDAO;
        //声明护理记录单内容集验证类变量
        NurserecordImagesheetValidate clsValidate;


        /// <summary>
        /// 护理记录单内容集业务类构造函数
        /// </summary>
        /// <param name="classDA0">护理记录单内容集DAO类实例</param>
        public NurserecordImagesheetRules(NurserecordImagesheetDAO classDA0) {
            clsDAO = classDA0;
        }


        /// <summary>
        /// 设置护理记录单内容集业务类验证类
        /// </summary>
        /// <param name="validateClass">护理记录单内容集验证类</param>
        public void SetValidate(NurserecordImagesheetValidate validateClass) {
            clsValidate = validateClass;
        }


        public int SaveNurseRecordImageSheet(IHDNurseRecordImageSheet clsNormalNurseRecordImageSheet) {
            int nResult = 0;
            try {
                #region   数据验证
                // These checks sit inside the try, so a CIHDDBInvalidParamExp naming the missing
                // field is caught below and reaches the caller wrapped in CIHDDBException.
                if(clsValidate.NullValueOfValidate(clsNormalNurseRecordImageSheet)) {
                    throw new CIHDDBInvalidParamExp($"clsNormalNurseRecordImageSheet");
                }
                if(clsValidate.NullValueOfValidate(clsNormalNurseRecordImageSheet.strPatientId)) {
                    throw new CIHDDBInvalidParamExp($"clsNormalNurseRecordImageSheet.strPatientId");
                }
                if(clsValidate.NullValueOfValidate(clsNormalNurseRecordImageSheet.nVisitId)) {
                    throw new CIHDDBInvalidParamExp($"clsNormalNurseRecordImageSheet.nVisitId");
                }
                if(clsValidate.NullValueOfValidate(clsNormalNurseRecordImageSheet.nSerialNo)) {
                    throw new CIHDDBInvalidParamExp($"clsNormalNurseRecordImageSheet.SerialNo");
                }
                if(clsValidate.NullValueOfValidate(clsNormalNurseRecordImageSheet.eNurseRecordType)) {
                    throw new CIHDDBInvalidParamExp($"clsNormalNurseRecordImageSheet.eNurseRecordType");
                }
                if(clsValidate.NullValueOfValidate(clsNormalNurseRecordImageSheet.dtDate)) {
                    throw new CIHDDBInvalidParamExp($"clsNormalNurseRecordImageSheet.dtDate");
                }
                #endregion

                // Visit id, patient id, record date, serial number and record type make up the
                // entity's key, which Merge uses to identify the row.
                NurserecordImagesheet clsNurserecordImagesheet = new ModelMapping.NurserecordImagesheet();
                clsNurserecordImagesheet.Id = new NurserecordImagesheetId();

                clsNurserecordImagesheet.Id.VisitId = (decimal)clsNormalNurseRecordImageSheet.nVisitId.Value;
                clsNurserecordImagesheet.Id.PatientId = clsNormalNurseRecordImageSheet.strPatientId;
                // Optional page and line numbers stay null when absent; otherwise the value is
                // converted to decimal, so an nPageNo of 3 becomes 3m.
                clsNurserecordImagesheet.PageNo = clsNormalNurseRecordImageSheet.nPageNo == null ? null : (decimal?)clsNormalNurseRecordImageSheet.nPageNo.GetValueOrDefault();
                clsNurserecordImagesheet.LineNo = clsNormalNurseRecordImageSheet.nLineNo == null ? null : (decimal?)clsNormalNurseRecordImageSheet.nLineNo.GetValueOrDefault();
                clsNurserecordImagesheet.Id.RecordDate = clsNormalNurseRecordImageSheet.dtDate.Value;
                clsNurserecordImagesheet.Id.SerialNo = (decimal)clsNormalNurseRecordImageSheet.nSerialNo.Value;
                clsNurserecordImagesheet.StartLineNo = clsNormalNurseRecordImageSheet.nStartLineNo == null ? null : (decimal?)clsNormalNurseRecordImageSheet.nStartLineNo.GetValueOrDefault();
                clsNurserecordImagesheet.StartPageNo = clsNormalNurseRecordImageSheet.nStartPageNo == null ? null : (decimal?)clsNormalNurseRecordImageSheet.nStartPageNo.GetValueOrDefault();
                // The enum is cast through int to decimal, so the stored record type is the enum's
                // numeric value.
                clsNurserecordImagesheet.Id.NurserecordType = (decimal)(int)clsNormalNurseRecordImageSheet.eNurseRecordType.Value;
                clsNurserecordImagesheet.Description = clsNormalNurseRecordImageSheet.strDescription;

                clsDAO.Merge(clsNurserecordImagesheet);

                // Every path either returns 1 after Merge and its flush complete or throws, so 0
                // is never returned.
                nResult = 1;
            } catch(Exception clsEx) {
                AddLog(clsEx);
                throw new CIHDDBException(clsEx);
            }

            return nResult;
        }

        public int DeleteNurseImageSheet(IHDNurseRecordImageSheetQry clsNurseRecordImageSheetQry) {

            int nResult = 0;
            // Starting with where 1=1 lets every optional filter be appended with a leading and.
            // If no filter is set, the query matches every row of the entity.
            string strHsql = "from {0} where 1=1";
            try {
                #region   数据验证
                if(clsValidate.NullValueOfValidate(clsNurseRecordImageSheetQry)) {
                    throw new CIHDDBInvalidParamExp($"clsNurseRecordImageSheetQry");
                }
                #endregion
                // FormatSQL fills the {0} placeholder with the entity name and its alias T1, which
                // the later filters refer to.
                strHsql = IHDFormatSQL.FormatSQL(strHsql, "NurserecordImagesheet T1");

                if(clsNurseRecordImageSheetQry.strPatientId != null && clsNurseRecordImageSheetQry.strPatientId !=string.Empty) {
                    strHsql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.Id.PatientId", clsNurseRecordImageSheetQry.strPatientId);
                }
                if(clsNurseRecordImageSheetQry.nVisitId != null) {
                    // The doubled braces leave a literal {0} in the interpolated string for
                    // FormatSQL to fill with the property path, while the visit id value is
                    // written directly into the text.
                    strHsql += IHDFormatSQL.FormatSQL($" and {{0}}={clsNurseRecordImageSheetQry.nVisitId}", "T1.Id.VisitId");
                }
                if(clsNurseRecordImageSheetQry.nStartPageNo != null) {
                    // The start page filter uses >=, so records starting on the given page or any
                    // later page are matched.
                    strHsql += IHDFormatSQL.FormatSQL($" and {{0}}>={clsNurseRecordImageSheetQry.nStartPageNo}", "T1.StartPageNo");
                }
                if(clsNurseRecordImageSheetQry.eNurseRecordType != null) {
                    strHsql += IHDFormatSQL.FormatSQL($" and {{0}}={(int?)clsNurseRecordImageSheetQry.eNurseRecordType}", "T1.Id.NurserecordType");
                }
                if(clsNurseRecordImageSheetQry.dtDate != null) {
                    // Only the date part is kept, so the time of day is zeroed. DATE_TIME_FORMAT
                    // must produce text that to_date can read with the yyyy-MM-dd hh24:mi:ss
                    // pattern.
                    strHsql += IHDFormatSQL.FormatSQL($" and {{0}}=to_date('{clsNurseRecordImageSheetQry.dtDate.Value.Date.ToString(DATE_TIME_FORMAT)}','yyyy-MM-dd hh24:mi:ss')", "T1.Id.RecordDate");
                }
                // lstPageNo must be non-null. For pages 1, 2 and 3 the loop builds 1,2,3, with a
                // trailing comma, TrimEnd removes that comma, and the clause becomes and T1.PageNo
                // in (1,2,3).
                if(clsNurseRecordImageSheetQry.lstPageNo.Count != 0) {
                    string strValues = string.Empty;
                    foreach(var item in clsNurseRecordImageSheetQry.lstPageNo) {
                        strValues += $"{item},";
                    }
                    strValues = strValues.TrimEnd(',');
                    strHsql += IHDFormatSQL.FormatSQL($" and {{0}} in ({strValues})", "T1.PageNo");
                }

                // The DAO deletes each entity the HQL matches and flushes the session, so the
                // returned count is the number of records removed.
                nResult = clsDAO.Delete(strHsql);

            } catch(Exception clsEx) {
                AddLog(clsEx);
                throw new CIHDDBException(clsEx);
            }
            return nResult;
        }
    }
}
