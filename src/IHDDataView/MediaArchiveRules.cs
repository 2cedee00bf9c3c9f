/*
 * Draws the next value of the MEDIA_ARCHIVE_SEQ sequence through the DAO and writes it to the
 * caller's ref argument. The validator stored by SetValidate is not used here. DAO failures are
 * logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;
namespace DataDeal.IHDDataView
{
    public class MediaArchiveRules :
    CIHDDBBase,
IValidatenable<MediaArchiveValidate>
    {
        private MediaArchiveDAO clsDAO;
        private MediaArchiveValidate clsValidate;
        /// <summary>
        /// 初始化
        /// </summary>
        public MediaArchiveRules(MediaArchiveDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(MediaArchiveValidate validateClass)
        {
            clsValidate = validateClass;
        }
        /// <summary>
        /// 获取序列号
        /// </summary>
        /// <returns></returns>
        public int FetchNewMediaArchiveNo(ref long lMediaArchiveNo)
        {
            int nRet = 0;
            // Selecting nextval from dual uses up one sequence value per call, even if the caller
            // then discards the number.
            string strSQL = @"select MEDIA_ARCHIVE_SEQ.nextval from dual";
            try
            {
                // The int return is the DAO's status, while the sequence number itself arrives
                // through the long ref argument.
                nRet = clsDAO.ExecSql<long>(strSQL, ref lMediaArchiveNo);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }
    }
}
