/*
 * Stores and fetches a patient's image through PatientImageDAO. Each method checks its arguments,
 * builds an HQL query keyed on the patient ID and hands both to the DAO, returning whatever the
 * DAO returns. Argument errors are thrown inside the try block, so they are logged and reach the
 * caller wrapped in CIHDDBException like database errors. SetValidate stores a validator, but
 * neither method here reads it.
 */
using EMRS.DataModel;
using System;


namespace DataDeal.IHDPatInfo
{
    public class PatientImageRules : CIHDDBBase, IValidatenable<PatientImageValidate>
    {
        private PatientImageDAO _DAO;
        private PatientImageValidate _Validate;

        #region 构造函数
        public PatientImageRules(PatientImageDAO DAO)
        {
            _DAO = DAO;
        }
        #endregion

        #region 公共方法
        public void SetValidate(PatientImageValidate validateClass)
        {
            _Validate = validateClass;
        }
        
        /// <summary>
        /// 病人头像图片入库
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="dtModify">入库时间</param>
        /// <param name="strUser">操作员</param>
        /// <param name="btsImage">病人头像图片</param>
        /// <returns>标识成功：1 失败：0</returns>
        public int UploadPatientImage(string strPatientID, DateTime dtModify, string strUser, byte[] btsImage)
        {
            // Any failure throws, so the value returned is always the DAO's result, never this
            // initial 0.
            int nRevalue = 0;//错误代码 
            try
            {
                //参数校验
                if (string.IsNullOrEmpty(strPatientID) || strPatientID == "")
                    throw new CIHDDBInvalidParamExp("strPatientID");
                if (string.IsNullOrEmpty(strUser) || strUser == "")
                    throw new CIHDDBInvalidParamExp("strUser");
                // Only a null array is rejected; an empty array passes on to the DAO.
                if (btsImage == null)
                    throw new CIHDDBInvalidParamExp("btsImage");

                // {0} appears twice, so after formatting the query reads SELECT T.PatientId FROM
                // PatientImage T WHERE T.PatientId='P01' for ID P01.
                string strHQL = "SELECT {0} FROM {1} T WHERE {0}='" + strPatientID.Replace("'", "''") + "'";
                strHQL = string.Format(strHQL, "T.PatientId", "PatientImage");
                nRevalue = _DAO.UploadPatientImage(strPatientID, dtModify, strUser, btsImage, strHQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRevalue;
        }
        /// <summary>
        /// 根据病人ID取头像信息
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="btsImage">病人头像图片</param>
        /// <returns>DAO返回的结果</returns>
        public int DownloadPatientImage(string strPatientID, ref byte[] btsImage)
        {
            int nRevalue = 0;//错误代码
            try
            {
                //参数校验
                if (string.IsNullOrEmpty(strPatientID))
                    throw new CIHDDBInvalidParamExp("strPatientID");

                // Three placeholders are filled below: the image column to select, the entity name
                // and the key column.
                string strHQL = "SELECT {0}  FROM {1} T WHERE {2}='" + strPatientID.Replace("'", "''") + "'";
                strHQL = IHDFormatSQL.FormatSQL(strHQL, "T.PatientImageMember", "PatientImage", "T.PatientId");
                // The DAO fills btsImage through the ref parameter; the int it returns is passed
                // back unchanged.
                nRevalue = _DAO.DownloadPatientImage(strPatientID, strHQL, ref btsImage);

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRevalue;
        }
        #endregion
    }
}
