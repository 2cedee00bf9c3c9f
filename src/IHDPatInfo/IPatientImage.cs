using System;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 用户头像处理类
    /// </summary>
    public interface IPatientImage<T>
    {
        /// <summary>
        /// 上传头像文件
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="dtModify"></param>
        /// <param name="strUser"></param>
        /// <param name="btsImage"></param>
        /// <param name="strHql"></param>
        /// <returns></returns>
        int UploadPatientImage(string strPatientID, DateTime dtModify, string strUser, byte[] btsImage, string strHql);

       /// <summary>
        /// 下载头像文件
       /// </summary>
       /// <param name="strPatientID"></param>
       /// <param name="strHql"></param>
       /// <param name="btsImage"></param>
       /// <returns></returns>
        int DownloadPatientImage(string strPatientID, string strHql,ref byte[] btsImage);
    }
}
