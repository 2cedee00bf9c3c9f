/*
 * Rules layer for exam master item records. It can delete the items of one exam number, optionally
 * narrowed by patient and item ID. It can insert a record from either the data-model DTO or a
 * ready entity, update a record from the DTO, and set the report number for every item of an exam.
 * Every method checks its arguments inside its try block. A bad argument is therefore logged and
 * reaches the caller wrapped in CIHDDBException, like any database error. Only
 * DeletePatExamMasterItems uses the validator, so SetValidate must be called before that method.
 * String values placed into HQL go through EscapeHqlValue first.
 */
using DataDeal;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDDataView;
using System;
using System.Collections.Generic;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 病人检查信息Rule层
    /// </summary>
    public class ExamMasterItemsRules : CIHDDBBase, IValidatenable<ExamMasterItemsValidate>
    {
        /// <summary>
        /// The DAO is supplied in the constructor and used by every method here.
        /// </summary>
        private ExamMasterItemsDAO examItemDAO;
        /// <summary>
        /// Stays null until SetValidate runs. Only DeletePatExamMasterItems reads it.
        /// </summary>
        private ExamMasterItemsValidate examItemValidate;
        public ExamMasterItemsRules(ExamMasterItemsDAO _examItemDAO)
        {
            examItemDAO = _examItemDAO;
        }

        #region IValidatenable<ExamMasterItemsValidate> 成员

        /// <summary>
        /// Required before DeletePatExamMasterItems, which calls NullValueOfValidate on this field.
        /// </summary>
        public void SetValidate(ExamMasterItemsValidate validateClass)
        {
            examItemValidate = validateClass;
        }

        #endregion

        #region 依据检查号删除检查信息
        /// <summary>
        /// 依据检查号删除检查信息
        /// </summary>
        /// <param name="clsPatExamMasterItemsQry">病人检查信息查询条件类。不能为空</param>
        /// <returns>返回删除的记录数</returns>
        public int DeletePatExamMasterItems(IHDExamMasterItemQry clsPatExamMasterItemsQry)
        {
            int iRecordCount = 0;
            try
            {
                // This check is inside the try block. The CIHDDBInvalidParamExp is caught below,
                // logged and rethrown as CIHDDBException.
                if (clsPatExamMasterItemsQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItemsQry");
                }
                if (examItemValidate.NullValueOfValidate(clsPatExamMasterItemsQry.strExamNo))
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                // The exam number always filters. Doubling quotes keeps a value such as O'Brien
                // inside the literal as O''Brien.
                string strHql = "from ExamMasterItems a where a.ExamNo='" + EscapeHqlValue(clsPatExamMasterItemsQry.strExamNo) + "'";
                //添加查询条件
                if (clsPatExamMasterItemsQry.strPatientLocalID != null && clsPatExamMasterItemsQry.strPatientLocalID != string.Empty)
                {
                    strHql = strHql + " and a.PatientLocalId='" + EscapeHqlValue(clsPatExamMasterItemsQry.strPatientLocalID) + "'";
                }
                // The item ID narrows the delete further when present. With exam number, patient
                // and item all set, at most the matching items of that one exam are removed.
                if (clsPatExamMasterItemsQry.strItemID != null && clsPatExamMasterItemsQry.strItemID != string.Empty)
                {
                    strHql = strHql + " and a.ItemId='" + EscapeHqlValue(clsPatExamMasterItemsQry.strItemID) + "'";
                }
                // The matching entities are loaded first, then deleted one by one through the DAO,
                // instead of by a bulk HQL delete.
                IList<ExamMasterItems> list = examItemDAO.Load(strHql);
                if (list != null)
                {
                    foreach (ExamMasterItems item in list)
                    {
                        examItemDAO.Delete(item);
                    }
                    // The result is the number of loaded entities. It is 0 when nothing matched.
                    iRecordCount = list.Count;
                }
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRecordCount;
        }
        #endregion

        #region 插入单条检查记录

        /// <summary>
        /// 插入单条检查记录
        /// </summary>
        /// <param name="clsPatExamMasterItems"></param>
        /// <returns></returns>
        public int InsertPatExamMasterItems(IHDExamMasterItems clsPatExamMasterItems)
        {
            int iRecordCount = 0;
            try
            {
                // The DTO needs an exam number and a serial number. The other fields are copied as
                // they are, null included.
                if (clsPatExamMasterItems == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItems");
                }
                if (clsPatExamMasterItems.strExamNo == null || clsPatExamMasterItems.strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItems.strExamNo");
                }
                if (!clsPatExamMasterItems.lSerialNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItems.lSerialNo");
                }

                ExamMasterItems examMasterItem = new ExamMasterItems();
                // The nullable long serial number is converted to the entity's decimal key.
                examMasterItem.SerialNo = (decimal)(clsPatExamMasterItems.lSerialNo.Value);
                examMasterItem.ExamNo = clsPatExamMasterItems.strExamNo;
                examMasterItem.ExamSubClass = clsPatExamMasterItems.strExamSubClass;
                examMasterItem.ExamItem = clsPatExamMasterItems.strExamItem;
                examMasterItem.ExamItemCode = clsPatExamMasterItems.strExamItemCode;
                examMasterItem.PatientLocalId = clsPatExamMasterItems.strPatientLocalID;
                examMasterItem.DicomModality = clsPatExamMasterItems.strDicomModality;
                examMasterItem.Device = clsPatExamMasterItems.strDevice;
                examMasterItem.ScheduledDateTime = clsPatExamMasterItems.dtScheduledDate;
                examMasterItem.Notice = clsPatExamMasterItems.strNotice;
                examMasterItem.ExamDateTime = clsPatExamMasterItems.dtExamDateTime;
                examMasterItem.ReportDateTime = clsPatExamMasterItems.dtReportDateTime;
                examMasterItem.Technician = clsPatExamMasterItems.strTechnician;
                examMasterItem.Reporter = clsPatExamMasterItems.strReporter;
                examMasterItem.Verifier = clsPatExamMasterItems.strVerifier;
                // A missing report number stays null. Otherwise the long is widened to decimal.
                examMasterItem.ReportNo = clsPatExamMasterItems.lReportNo == null ? (decimal?)null : (decimal)clsPatExamMasterItems.lReportNo;
                // The enum is cast to char and turned into a string. An enum value of 65 would be
                // stored as "A". A null status gives an empty string, not null, because ToString
                // on an empty char? returns "".
                examMasterItem.ResultStatus = (clsPatExamMasterItems.eResultStatus == null ? (char?)null : (char)clsPatExamMasterItems.eResultStatus).ToString();
                // dCosts is optional; a null cost is stored as null.
                examMasterItem.Costs = (decimal?)clsPatExamMasterItems.dCosts;
                // All fields are set before Save, so the new row gets every value from this DTO.
                examMasterItem.ItemId = clsPatExamMasterItems.strItemID;
                examItemDAO.Save(examMasterItem);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRecordCount;
        }

        /// <summary>
        /// 插入单条检查记录
        /// </summary>
        /// <param name="masterItems"></param>
        /// <returns></returns>
        public int InsertPatExamMasterItems(ExamMasterItems masterItems)
        {
            int iRecordCount = 0;
            try
            {
                // This overload saves the caller's entity as it is. It requires an exam number and
                // a report number.
                if (masterItems == null)
                {
                    throw new CIHDDBInvalidParamExp("masterItems");
                }
                if (masterItems.ExamNo == null || masterItems.ExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("masterItems.ExamNo");
                }
                if (!masterItems.ReportNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("masterItems.ReportNo");
                }

                // The caller's own instance is handed to the DAO. No copy is made.
                examItemDAO.Save(masterItems);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRecordCount;
        }

        /// <summary>
        /// 插入单条检查记录
        /// </summary>
        /// <param name="masterItems"></param>
        /// <returns></returns>
        public int InsertExamMasterItems(ExamMasterItems masterItems)
        {
            int iRecordCount = 0;
            try
            {
                // Same as the entity overload above, except that the report number may be missing.
                // Only a non-empty exam number is required.
                if (masterItems == null)
                {
                    throw new CIHDDBInvalidParamExp("masterItems");
                }
                if (masterItems.ExamNo == null || masterItems.ExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("masterItems.ExamNo");
                }

                examItemDAO.Save(masterItems);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRecordCount;
        }
        #endregion

        #region 更新单条检查记录
        /// <summary>
        /// 更新单条检查记录
        /// </summary>
        /// <param name="clsPatExamMasterItems"></param>
        /// <returns></returns>
        public int UpdatePatExamMasterItems(IHDExamMasterItems clsPatExamMasterItems)
        {
            int iRecordCount = 0;
            try
            {
                if (clsPatExamMasterItems == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItems");
                }
                // Update needs both the serial number and the exam number. The serial number
                // becomes the entity key below.
                if (!clsPatExamMasterItems.lSerialNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItems.lSerialNo");
                }
                if (clsPatExamMasterItems.strExamNo == null || clsPatExamMasterItems.strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItems.strExamNo");
                }

                // Builds a fresh entity from the DTO rather than loading the stored row. Every
                // mapped field takes the DTO's value, so a null in the DTO is written as null.
                ExamMasterItems examMasterItem = new ExamMasterItems();
                examMasterItem.SerialNo = (decimal)(clsPatExamMasterItems.lSerialNo.Value);
                examMasterItem.ExamNo = clsPatExamMasterItems.strExamNo;
                examMasterItem.ExamSubClass = clsPatExamMasterItems.strExamSubClass;
                examMasterItem.ExamItem = clsPatExamMasterItems.strExamItem;
                examMasterItem.ExamItemCode = clsPatExamMasterItems.strExamItemCode;
                examMasterItem.PatientLocalId = clsPatExamMasterItems.strPatientLocalID;
                examMasterItem.DicomModality = clsPatExamMasterItems.strDicomModality;
                examMasterItem.Device = clsPatExamMasterItems.strDevice;
                examMasterItem.ScheduledDateTime = clsPatExamMasterItems.dtScheduledDate;
                examMasterItem.Notice = clsPatExamMasterItems.strNotice;
                examMasterItem.ExamDateTime = clsPatExamMasterItems.dtExamDateTime;
                examMasterItem.ReportDateTime = clsPatExamMasterItems.dtReportDateTime;
                examMasterItem.Technician = clsPatExamMasterItems.strTechnician;
                examMasterItem.Reporter = clsPatExamMasterItems.strReporter;
                examMasterItem.Verifier = clsPatExamMasterItems.strVerifier;
                examMasterItem.ReportNo = clsPatExamMasterItems.lReportNo == null ? (decimal?)null : (decimal)clsPatExamMasterItems.lReportNo;
                // Same status conversion as in the insert: a null status becomes an empty string.
                examMasterItem.ResultStatus = (clsPatExamMasterItems.eResultStatus == null ? (char?)null : (char)clsPatExamMasterItems.eResultStatus).ToString();
                examMasterItem.Costs = (decimal?)clsPatExamMasterItems.dCosts;
                examMasterItem.ItemId = clsPatExamMasterItems.strItemID;
                // Update is used instead of Save, so the key from lSerialNo has to refer to an
                // existing row.
                examItemDAO.Update(examMasterItem);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRecordCount;
        }

        /// <summary>
        /// 依据检查号更新报告号
        /// </summary>
        /// <param name="strExamNo">检查号，不能为空</param>
        /// <param name="strReportNo">报告号</param>
        /// <returns>返回更新的记录数</returns>
        public int UpdateExamMasterItems(string strExamNo, long strReportNo)
        {
            int iRecordCount = 0;
            try
            {
                // Only the exam number is checked. The report number is a long and always has a
                // value.
                if (strExamNo == null || strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                // The report number is concatenated as a bare number, with no quotes. Exam "E1"
                // and report 42 give "update ExamMasterItems t set t.ReportNo=42 where
                // t.ExamNo='E1'".
                string strHql = "update ExamMasterItems t set t.ReportNo=" + strReportNo + " where t.ExamNo='" + EscapeHqlValue(strExamNo) + "'";
                // A bulk HQL update that touches every item of the exam. The DAO returns the
                // number of rows it affected.
                iRecordCount = examItemDAO.UpdateExamMasterItemsByExamNo(strHql);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRecordCount;
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value cannot end the HQL string literal. A null input
        /// stays null.
        /// </summary>
        private static string EscapeHqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
