/*
 * Stores and removes media records (image or video) linked to patient exams. A caller can take a
 * value from the database sequence with FetchNewExamItemDataSerialNo and set it as lSerialNo
 * before calling the IHD overload of InsertExamMasterItemData, which requires a serial number. The
 * other insert overload saves an entity the caller has already built, and DeleteExamMasterItemData
 * removes records by exam number, optionally narrowed by patient local id. In every method the
 * checks sit inside the try block, so invalid input is logged and wrapped in CIHDDBException.
 */
using ModelMapping;
using DataDeal.IHDDataView;
using EMRS.DataModel;
using System;
namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// Desc:检查报告信息
    /// </summary>
    public class ExamMasterItemDataRules:CIHDDBBase, IValidatenable<ExamMasterItemDataValidate>
    {
        private ExamMasterItemDataDAO examMasterItemDataDAO;
        private ExamMasterItemDataValidate examMasterItemDataValidate;
        public ExamMasterItemDataRules(ExamMasterItemDataDAO _examItemDAO)
        {
            this.examMasterItemDataDAO = _examItemDAO;
        }

        public void SetValidate(ExamMasterItemDataValidate validateClass)
        {
            this.examMasterItemDataValidate = validateClass;
        }
       

        /// <summary>
        /// 病人检查项目关联存储数据
        /// </summary>
        /// <param name="clsPatExamMasterItemData"></param>
        public int InsertExamMasterItemData(EMRS.DataModel.IHDExamMasterItemData clsPatExamMasterItemData)
        {
            int result = 0;
            try
            {
                // These checks require a non-null object, a non-empty exam number and data type,
                // and a serial number that has a value. Other fields, such as the paths and the
                // modality, are copied even when they are null.
                if (null == clsPatExamMasterItemData)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItemReport");
                }

                if ((clsPatExamMasterItemData.strExamNo == null) || (clsPatExamMasterItemData.strExamNo == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItemData.strExamNo");
                }

                if ((clsPatExamMasterItemData.strDataType == null) || (clsPatExamMasterItemData.strDataType == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItemData.strDataType");
                }

                // No serial number is generated here, so the caller has to fill lSerialNo first.
                if (!clsPatExamMasterItemData.lSerialNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsPatExamMasterItemData.lSerialNo");
                }

                //图片信息
                ModelMapping.ExamMasterItemData entity = new ModelMapping.ExamMasterItemData();
                // lSerialNo is known to have a value at this point, so reading .Value cannot
                // throw.
                entity.SerialNo = clsPatExamMasterItemData.lSerialNo.Value;
                entity.ExamNo = clsPatExamMasterItemData.strExamNo;
                entity.DicomModality = clsPatExamMasterItemData.strDicomModality;
                entity.PatientLocalId = clsPatExamMasterItemData.strPatientLocalID;
                entity.FirstMedia = clsPatExamMasterItemData.strFirstMediaType;
                entity.FirstPath = clsPatExamMasterItemData.strFirstPath;
                entity.SecondMedia = clsPatExamMasterItemData.strSecondMediaType;
                entity.SecondPath = clsPatExamMasterItemData.strSecondPath;
                entity.DataType = clsPatExamMasterItemData.strDataType;//数据类型:0代表图片；1代表视频

                examMasterItemDataDAO.Save(entity);
                // A save that returns without throwing counts as success and gives 1.
                result = 1;
            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }

            return result;
        }

        /// <summary>
        /// 病人检查项目关联存储数据
        /// </summary>
        /// <param name="itemData"></param>
        public int InsertExamMasterItemData(ModelMapping.ExamMasterItemData itemData)
        {
            int result = 0;
            try
            {
                // Unlike the other overload, this one does not check SerialNo. The entity is saved
                // exactly as the caller built it.
                if (null == itemData)
                {
                    throw new CIHDDBInvalidParamExp("itemData");
                }

                if ((itemData.ExamNo == null) || (itemData.ExamNo == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("itemData.ExamNo");
                }

                if ((itemData.DataType == null) || (itemData.DataType == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("itemData.DataType ");
                }

                examMasterItemDataDAO.Save(itemData);
                result = 1;
            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }

            return result;
        }
        /// <summary>
        /// 分配检查条目数据序列号
        /// </summary>
        /// <param name="lExamItemDataSerialNo">检查条目数据序列号</param>
        /// <returns>operation result</returns>
        public int FetchNewExamItemDataSerialNo(ref long lExamItemDataSerialNo)
        {
            int result = 0;

            // This is Oracle syntax. Each call consumes the next value of
            // EXAM_ITEM_DATA_SERIAL_SEQ, whether or not the value is later used in an insert.
            string sqlNextSerialNo = "select EXAM_ITEM_DATA_SERIAL_SEQ.nextval from dual";

            try
            {
                lExamItemDataSerialNo = examMasterItemDataDAO.FetchNewExamItemDataSerialNo(sqlNextSerialNo);
                // The serial number is passed back through the ref parameter, and the return value
                // of 1 only signals that the call completed.
                result = 1;
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }

            return result;
        }


        /// <summary>
        /// 删除病人检查数据关联项
        /// </summary>
        /// <param name="clsExamMasterItemDataQry"></param>
        /// <returns></returns>
        public int DeleteExamMasterItemData(IHDExamMasterItemDataQry clsExamMasterItemDataQry)
        {
            int result = 0;
            try
            {
                if (clsExamMasterItemDataQry == null)
                    throw new CIHDDBInvalidParamExp("clsExamMasterItemDataQry");
                if ((clsExamMasterItemDataQry.strExamNo == null) || (clsExamMasterItemDataQry.strExamNo == string.Empty))
                    throw new CIHDDBInvalidParamExp("clsExamMasterItemDataQry.strExamNo");

                // The exam number is required and has its single quotes doubled so it stays inside
                // the quoted HQL literal.
                string strHql = "from ExamMasterItemData a where a.ExamNo='" + clsExamMasterItemDataQry.strExamNo.Replace("'", "''") + "'";
                
                // When the patient local id is null or empty, the filter is left off, so every
                // record for the exam number is selected for deletion.
                if((clsExamMasterItemDataQry.strPatientLocalID!=null)&&(clsExamMasterItemDataQry.strPatientLocalID!=string.Empty))
                    strHql+=" and a.PatientLocalId='" + clsExamMasterItemDataQry.strPatientLocalID.Replace("'", "''") + "'";
                examMasterItemDataDAO.DeleteExamMasterItemData(strHql);
                // The method returns 1 whenever the DAO call completes, whether or not any rows
                // matched.
                result = 1;
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }
            return result;
        }
    }
}
