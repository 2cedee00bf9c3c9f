/*
 * Loads media type dictionary entities with a caller-supplied HQL query and rebuilds the caller's
 * media type list from them. Serial number and media code are converted to int, and name and input
 * code to string. The return value is the number of entries copied.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 媒体类型字典数据访问对象
    /// </summary>
    public class MediaTypeDictDAO : BaseDAO, IMediaTypeDict<MediaTypeDict>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public MediaTypeDictDAO(ISession session) : base(session) { }
        /// <summary>
        /// 加载机构医疗机构平台媒体字典
        /// </summary>
        /// <param name="strHql">查询的DHQL</param>
        /// <param name="clsListMediaType">媒体列表，输出</param>
        /// <returns>影响行数</returns>
        public int Load(string strHql, ref IHDMediaTypeList clsListMediaType)
        {
            int nReturn = 0;
            IList iList= session.CreateQuery(strHql).List();
            // The list is emptied before the null check, so a null query result still leaves the
            // caller with an empty list and 0. The list argument itself must be non-null.
            clsListMediaType.Clear();
            if (null == iList)
                return nReturn;
            // Each result is cast to MediaTypeDict, so the HQL must select whole entities, not
            // columns.
            foreach (MediaTypeDict item in iList)
            {
                IHDMediaType clsMediaType = new IHDMediaType();
                clsMediaType.nSerialNO = DataTransactionMethod.GetIntValue(item.SerialNo);
                clsMediaType.nMediaCode = DataTransactionMethod.GetIntValue(item.MediaCode);
                clsMediaType.strMediaName = DataTransactionMethod.GetStrValue(item.MediaName);
                clsMediaType.strInputCode = DataTransactionMethod.GetStrValue(item.InputCode);
                clsListMediaType.Add(clsMediaType);
            }
            nReturn = clsListMediaType.Count;
            return nReturn;
        }
   }
}
