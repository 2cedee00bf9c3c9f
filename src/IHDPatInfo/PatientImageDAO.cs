/*
 * Stores and reads one head image per patient through the session kept by BaseDAO. Upload first
 * runs the caller's HQL to choose between inserting a new PatientImage and changing the one loaded
 * by patient ID. Download runs a second HQL that must return the image bytes themselves.
 */
using System;
using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 病人头像的数据访问类
    /// </summary>
    public class PatientImageDAO : BaseDAO, IPatientImage<PatientImage>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_ISession">NHibernate数据库管理Session</param>
        public PatientImageDAO(NHibernate.ISession _ISession)
            : base(_ISession)
        { }

        /// <summary>
        /// 上传头像文件：病人已有头像则更新，否则插入
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="dtModify">入库时间</param>
        /// <param name="strUser">操作员</param>
        /// <param name="btsImage">头像图片</param>
        /// <param name="strHql">查询病人是否已有头像的hql语句</param>
        /// <returns>1成功</returns>
        public int UploadPatientImage(string strPatientID, DateTime dtModify, string strUser, byte[] btsImage, string strHql)
        {
            object obj = session.CreateQuery(strHql).UniqueResult();
            // A non-null query result means the image exists, so the persistent entity is loaded
            // by strPatientID, and the flush below writes the changed fields through NHibernate
            // dirty checking without an explicit Update.
            PatientImage entity = obj == null ? new PatientImage() : session.Get<PatientImage>(strPatientID);
            entity.PatientId = strPatientID;
            entity.PatientImageMember = btsImage;
            entity.ModifyDate = dtModify;
            entity.Operator = strUser;
            if (obj == null)
                session.Save(entity);
            session.Flush();
            return 1;
        }

        /// <summary>
        /// 下载头像文件
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="strHql">查询头像的hql语句</param>
        /// <param name="btsImage">输出参数:头像图片</param>
        /// <returns>1成功，0没有头像</returns>
        public int DownloadPatientImage(string strPatientID, string strHql, ref byte[] btsImage)
        {
            // The "as" cast gives null both when there is no row and when the result is not a byte
            // array, so the HQL must select the image property itself; either case returns 0 and
            // leaves btsImage unchanged.
            byte[] btsValue = session.CreateQuery(strHql).UniqueResult() as byte[];
            if (btsValue == null)
                return 0;
            btsImage = btsValue;
            return 1;
        }
    }
}
