/*
 * Tracks ECG exam numbers through a status column. InsertEcgExamData saves a new record with
 * Status 0, GetEcgExamData looks for an exam number with Status 0, and UpdateEcgExamData sets a
 * new status for one exam number. Argument checks run inside each try block, so rejected input is
 * logged and reaches the caller wrapped in CIHDDBException like any database failure.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// Desc:心电图检查项目-数据提供
    /// </summary>
    public class EcgExamDataRules : CIHDDBBase, IValidatenable<EcgExamDataValidate>
    {
        private EcgExamDataDAO ecgExamDataDAO;
        private EcgExamDataValidate examItemValidate;
        public EcgExamDataRules(EcgExamDataDAO _examItemDAO)
        {
            this.ecgExamDataDAO = _examItemDAO;
        }

        public void SetValidate(EcgExamDataValidate validateClass)
        {
            this.examItemValidate = validateClass;
        }

        /// <summary>
        /// 获取待处理的心电图检查号
        /// </summary>
        /// <param name="strExamNo"></param> 
        public int GetEcgExamData(ref string strExamNo)
        {
            int result = 0;
            // The query filters on Status 0, which is the value InsertEcgExamData writes, and
            // limits the rows with Oracle's rownum.
            string strHql = "select a.ExamNo from EcgExamData a where a.Status=0 and rownum<=1 order by a.ExamNo desc";

            try
            {
                strExamNo = ecgExamDataDAO.GetEcgExamData(strHql);
                // The DAO returns null when nothing qualifies, so the result is 1 when an exam
                // number was found and 0 otherwise.
                result = (null == strExamNo) ? 0 : 1;

            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }

            return result;
        }

        public int UpdateEcgExamData(string strExamNo, int nStatus)
        {
            int result = 0;

            try
            {
                if ((strExamNo == null) || (strExamNo == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                // nStatus is an int and is concatenated directly into the HQL. The exam number has
                // its single quotes doubled, so for example 12'3 becomes '12''3'.
                string strHql = "update  EcgExamData a set a.Status=" + nStatus + " where a.ExamNo='" + strExamNo.Replace("'", "''") + "'";
                // The return value is whatever the DAO's update reports.
                result = ecgExamDataDAO.UpdateEcgExamData(strHql);


            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }

            return result;
        }
        /// <summary>
        /// 心电图-插入检查数据
        /// </summary>
        /// <param name="strExamNo"></param>
        public int InsertEcgExamData(string strExamNo)
        {
            int result = 0;

            try
            {
                if ((strExamNo == null) || (strExamNo == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }

                ModelMapping.EcgExamData entity = new ModelMapping.EcgExamData();

                entity.ExamNo = strExamNo;
                // New records start at Status 0, which is the status GetEcgExamData selects.
                entity.Status = 0;
                ecgExamDataDAO.Save(entity);
            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }

            // result is never reassigned, so this method returns 0; a failure shows up only as a
            // thrown exception.
            return result;
        }

    }
}
