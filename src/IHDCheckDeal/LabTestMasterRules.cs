/*
 * Manages laboratory test applications through LabTestMasterDAO: it draws new test numbers from a
 * database sequence, checks whether a number is already used, inserts an application built from an
 * IHDLabTestApply, deletes one by number, and reads the result statuses for a list of numbers.
 * Methods that take arguments check them first, then build an entity or a query string and pass it
 * to the DAO. Parameter errors are thrown inside the try blocks, so they reach callers the same
 * way DAO errors do, logged by AddLog and wrapped in CIHDDBException.
 */
using System;
using System.Windows;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCheckDeal
{
    // This class able to deal with:
    // 1.生成验单号
    // 2.判断验单是否存在
    // 3.删除验单
    // 4.插入验单
    // 5.查询申请单状态
    public class LabTestMasterRules : CIHDDBBase, IValidatenable<LabTestMasterValidate>
    {
        #region Properties
        // for data access
        private LabTestMasterDAO classDictDAO;

        // for data validation
        private LabTestMasterValidate classDictValidate;

        #endregion

        #region Methodss

        /// <summary>
        /// Constructor of class LabTestMasterRules.
        /// </summary>
        public LabTestMasterRules(LabTestMasterDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// Set the class to validate.
        /// </summary>
        public void SetValidate(LabTestMasterValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        
        /// <summary>
        /// Delete the laboratory test application.
        /// </summary>
        /// <param name="strApplyNum">test number</param>
        /// <returns>0 failed</returns>
        /// <returns>1 success</returns>
        public int DeletePatLabTestMaster(string strApplyNum)
        {
            int ret = 0;
            try
            {
                // convert to object
                if (strApplyNum == null || strApplyNum == String.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strApplyNum");
                }
                // The record is loaded by its number first, so a number with no matching row
                // deletes nothing and leaves ret at 0.
                LabTestMaster objLabTestMaster = classDictDAO.Load(strApplyNum);
                if (objLabTestMaster != null)
                {
                    // Deletion goes through the loaded entity; ret becomes 1 only after Del
                    // returns without throwing.
                    classDictDAO.Del(objLabTestMaster);
                    ret = 1;
                }


            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return ret;
        }

        /// <summary>
        /// 判断实验单号是否已经存在。
        /// </summary>
        /// <param name="strLabTestNo">test number</param>
        /// <param name="bExists">true存在, false不存在</param>
        /// <returns>当调用出错时，返回0；否则，返回1。</returns>
        public int ExistsLabTestNo(string strLabTestNo, ref Boolean bExists)
        {
            // Starts at 1 and never changes, because every error leaves by exception; the answer
            // itself is reported through bExists.
            int ret = 1;

            // 判断验单号是否重复.
            string sql = "select count(*) from {0} where {1} = '{2}' ";
            try
            {
                // check parameter.
                if (strLabTestNo == null || strLabTestNo == String.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strLabTestNo");
                }

                // Single quotes in the test number are doubled before it is passed to FormatSQL
                // with the entity alias and column for the {0}, {1} and {2} placeholders, so 12'3
                // is queried as '12''3'.
                string strQry = IHDFormatSQL.FormatSQL(sql, "LabTestMaster t", "t.TestNo", strLabTestNo.Replace("'", "''"));
                int nSum = classDictDAO.ExistsLabTestNo(strQry);
                // Any positive count means the number is taken; a count of 0 sets bExists to
                // false, so both branches overwrite whatever the caller passed in.
                if (nSum > 0)
                {
                    bExists = true;
                }
                else
                {
                    bExists = false;
                }
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return ret;
        }

        /// <summary>
        /// 生成验单号。
        /// </summary>
        /// <param name="strTestNo">test number</param>
        /// <returns>当调用出错时，返回0；否则，返回1。</returns>
        public int FetchNewLabTestNo(ref string strTestNo)
        {
            // Fixed at 1 because a failure to get a number is thrown, never reported as 0.
            int ret = 1;
            // 生成检验单号.
            string sql = "select test_no.nextval FROM dual";
            try
            {
                // The query reads the next value of the Oracle sequence test_no from dual, so each
                // call draws a new number and uses it up even if the caller never inserts it.
                strTestNo = classDictDAO.FetchNewLabTestNo(sql);

            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return ret;
        }

        /// <summary>
        /// Insert the laboratory test application.
        /// </summary>
        /// <param name="clsLabTestApply">laboratory test application</param>
        /// <returns>0 failed</returns>
        /// <returns>1 success</returns>
        public int InsertPatLabTestMaster(IHDLabTestApply clsLabTestApply)
        {
            int ret = 0;
            try
            {
                {
                    // convert to object
                    if (clsLabTestApply == null)
                    {
                        throw new CIHDDBInvalidParamExp("clsLabTestApply");
                    }
                    // An empty test number is rejected before any field is copied into the new
                    // entity.
                    if (clsLabTestApply.strTestNo == null || clsLabTestApply.strTestNo == String.Empty)
                    {
                        throw new CIHDDBInvalidParamExp("clsLabTestApply.strTestNo");
                    }
                    LabTestMaster objLabTestMaster = new LabTestMaster();
                    objLabTestMaster.TestNo = clsLabTestApply.strTestNo;

                    // An unset nullable enum becomes a null column; otherwise the enum's integer
                    // value is stored as a decimal, so a member with value 2 is saved as 2.
                    objLabTestMaster.PriorityIndicator = 
                        (clsLabTestApply.ePriorityIndicator == null)? null: (decimal?)(int)clsLabTestApply.ePriorityIndicator;
                    // clsPatBasicInfo must be non-null; otherwise the exception raised here is
                    // logged and wrapped in CIHDDBException like any other failure.
                    objLabTestMaster.PatientId = clsLabTestApply.clsPatBasicInfo.strPatientID;
                    objLabTestMaster.VisitId = (clsLabTestApply.nVisitID == null) ?null :(decimal?)clsLabTestApply.nVisitID;
                    objLabTestMaster.WorkingId = clsLabTestApply.strWorkingID;
                    objLabTestMaster.ExecuteDate = clsLabTestApply.dtExecuteDate;
                    objLabTestMaster.Name = clsLabTestApply.clsPatBasicInfo.strName;
                    objLabTestMaster.NamePhonetic = clsLabTestApply.clsPatBasicInfo.strNamePhonetic;
                    objLabTestMaster.ChargeType = clsLabTestApply.clsPatBasicInfo.strChargeType;
                    objLabTestMaster.Sex = clsLabTestApply.clsPatBasicInfo.strSex;
                    objLabTestMaster.Age = (clsLabTestApply.nAge==null)?null:(decimal?)clsLabTestApply.nAge;
                    objLabTestMaster.TestCause = clsLabTestApply.strTestCause;

                    objLabTestMaster.RelevantClinicDiag = clsLabTestApply.strRelevantClinicDiag;
                    objLabTestMaster.Specimen = clsLabTestApply.strSpecimen;
                    objLabTestMaster.NotesForSpcm = clsLabTestApply.strNotesForSpcm;
                    objLabTestMaster.SpcmReceivedDateTime = clsLabTestApply.dtSpcmReceivedDateTime;
                    objLabTestMaster.SpcmSampleDateTime = clsLabTestApply.dtSpcmSampleDateTime;
                    objLabTestMaster.RequestedDateTime = clsLabTestApply.dtRequestedDateTime;
                    objLabTestMaster.OrderingDept = clsLabTestApply.strOrderingDept;
                    objLabTestMaster.OrderingProvider = clsLabTestApply.strOrderingProvider;

                    objLabTestMaster.PerformedBy = clsLabTestApply.strPerformedBy;
                    // The result status is stored as the single character whose code is the enum's
                    // integer value, the same conversion PatientSource uses below.
                    objLabTestMaster.ResultStatus = (clsLabTestApply.eResultStatus == null)?null:
                        ((char)(int)clsLabTestApply.eResultStatus).ToString();
                    objLabTestMaster.ResultsRptDateTime = clsLabTestApply.dtResultsRptDateTime;
                    objLabTestMaster.Transcriptionist = clsLabTestApply.strTranscriptionist;
                    objLabTestMaster.VerifiedBy = clsLabTestApply.strVerifiedby;
        
                    objLabTestMaster.Costs = (clsLabTestApply.dCosts == null)?null:(decimal?)clsLabTestApply.dCosts;
                    objLabTestMaster.Charges = (clsLabTestApply.dCharges ==null)?null:(decimal?)clsLabTestApply.dCharges;
                    objLabTestMaster.BillingIndicator = 
                        (clsLabTestApply.eBillingIndicator == null) ? null : (decimal?)(int)clsLabTestApply.eBillingIndicator;
                    objLabTestMaster.PrintIndicator =
                        (clsLabTestApply.ePrintIndicator == null) ? null : (decimal?)(int)clsLabTestApply.ePrintIndicator;
                    objLabTestMaster.Subject = clsLabTestApply.strSubject;

                    objLabTestMaster.DateOfBirth = clsLabTestApply.clsPatBasicInfo.dtDateOfBirth;
                    objLabTestMaster.PatientSource =
                        (clsLabTestApply.ePatientSource == null) ? null : ((char)(int)clsLabTestApply.ePatientSource).ToString();
                    objLabTestMaster.VisitDate = clsLabTestApply.dtVisitDate;
                    objLabTestMaster.VisitNo = (clsLabTestApply.nVisitNo == null) ? null : (decimal?)clsLabTestApply.nVisitNo;

                    // The entity is saved through the DAO; ret becomes 1 only after Save returns
                    // without an exception.
                    classDictDAO.Save(objLabTestMaster);
                    ret = 1;
                }

            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return ret;
        }

        /// <summary>
        ///根据检验单号数组查询相应的检验申请单状态.
        /// </summary>
        /// <param name="clsListTestNo">检验单号数组</param>
        /// <param name="clsListLabResultStatusInfo">检验单状态集合</param>
        /// <returns>失败则返回0,成功返回1</returns>
        public int GetLabResultStatusList(IHDTestNoList clsListTestNo,ref IHDLabResultStatusInfoList clsListLabResultStatusInfo)
        {
            int ret = 0;
            try
            {
                // An empty list is rejected, and a null list throws when Count is read; both cases
                // reach the caller wrapped in CIHDDBException.
                if (clsListTestNo.Count <= 0)
                {
                    throw new CIHDDBInvalidParamExp("clsListTestNo.Count");
                }
                if (clsListLabResultStatusInfo == null)
                    clsListLabResultStatusInfo = new IHDLabResultStatusInfoList();

                // The always-true 1=1 lets the test-number condition built by FormatListSQL be
                // appended after it.
                string sql = "select {0},{1} from {2} where 1=1 ";
                string strQry = IHDFormatSQL.FormatSQL(sql, "t.TestNo", "t.ResultStatus", "LabTestMaster t");
                
                strQry += IHDFormatSQL.FormatListSQL("t.TestNo", clsListTestNo);
                // The list is emptied first so entries left from an earlier call are not mixed
                // with this query's statuses.
                clsListLabResultStatusInfo.Clear();
                // ret is passed through from the DAO as the method's result.
                ret = classDictDAO.GetLabResultStatusList(strQry, ref clsListLabResultStatusInfo);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            
            return ret;
        }
        #endregion
    }
}
