/*
 * Stores and reads ECG file-path records keyed by exam number, media and path through the injected
 * EcgPathDataDAO. An insert builds a mapped entity whose composite Id holds all three values, and
 * a read passes an HQL string to the DAO, which fills the caller's list. Both methods validate
 * inside their try, so parameter errors are logged and reach the caller wrapped in
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查心电测量数据表管理-数据操作类
    /// </summary>
    public class EcgPathDataRules : CIHDDBBase,IValidatenable<EcgPathDataValidate>
    {
        private EcgPathDataDAO ecgExamDataDAO;
        private EcgPathDataValidate examItemValidate;
        public EcgPathDataRules(EcgPathDataDAO _examItemDAO)
        {
            this.ecgExamDataDAO = _examItemDAO;
        }
        #region IValidatenable Members
        public void SetValidate(EcgPathDataValidate validateClass)
        {
            this.examItemValidate = validateClass;
        }
        #endregion
        /// <summary>
        /// 增加检查心电测量数据信息到数据库
        /// </summary>
        /// <param name="strExamNo">检查号</param>
        /// <param name="strMedia">检查媒体文件</param>
        /// <param name="strPath">检查路径</param>
        public int InsertEcgPathInfo(string strExamNo, string strMedia, string strPath)
        {
            int nResult = 0;

            try
            {
                // All three values form the record's key, so each must be non-empty; the first
                // missing one is reported by name.
                if (strExamNo == null || strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }
                if (strMedia == null || strMedia == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strMedia");
                }
                if (strPath == null || strPath == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPath");
                }
                ModelMapping.EcgPathData entEcgPathData = new ModelMapping.EcgPathData();
                entEcgPathData.Id = new ModelMapping.EcgPathDataId();
                
                entEcgPathData.Id.ExamNo = strExamNo;
                entEcgPathData.Id.Media = strMedia;
                entEcgPathData.Id.Path = strPath;
                // The method returns 1 once Save finishes without throwing; a failure never yields
                // 0 because it is rethrown.
                ecgExamDataDAO.Save(entEcgPathData);
                
            nResult = 1;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }


        /// <summary>
        /// 获取心电Path列表数据
        /// </summary>
        /// <param name="strExamNo">检查号</param>
        /// <param name="clsListExamEcgPath">检查心电测量数据路径列表</param>
        /// <returns>返回成功</returns>
        public int GetEcgPathData(string strExamNo, ref IHDExamEcgPathList clsListExamEcgPath)
        {
            int nResult = 0;
            try
            {
                if (strExamNo == null || strExamNo == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strExamNo");
                }
                // The list is filled in place, so the caller must create it beforehand.
                if (clsListExamEcgPath == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListExamEcgPath");
                }
                // Each single quote is doubled so the exam number stays one string literal: A'1
                // becomes 'A''1'.
                string strHql = "from EcgPathData a where a.Id.ExamNo='" + strExamNo.Replace("'", "''") + "'";
                nResult = ecgExamDataDAO.GetEcgPathData(strHql, ref clsListExamEcgPath);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }
    }
}
