/*
 * Reads the media dictionary either as a whole list or as one entry by media name. Both lookups
 * need the DAO from the constructor and the validator from SetValidate. Each one validates its
 * arguments, builds HQL and lets the DAO fill the ref argument. The list query projects seven
 * columns, while the by-name query selects whole MediaDict entities, so the DAO receives two
 * differently shaped results.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：介质字典业务规则。
    /// </summary>
    public class MediaDictRules : CIHDDBBase, IValidatenable<MediaDictValidate>
    {
        private MediaDictDAO classDictDAO;//医疗信息的数据感知类
        /// <summary>
        /// Null until SetValidate; both public lookups call it before anything else.
        /// </summary>
        private MediaDictValidate classDictValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public MediaDictRules(MediaDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<MediaDictValidate> 成员
        /// <summary>
        /// 设置业务规则验证类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(MediaDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取介质字典列表
        /// </summary>
        /// <returns>返回操作字段</returns>
        public int GetMediaInfoList(ref IHDMediaInfoList clsListMediaInfo)
        {
            //返回值
            int nErrCode = 0;
            ////验证输入的参数对象是否为空
            if (this.classDictValidate.NullValueOfValidate(clsListMediaInfo) == false)
            {
                throw new CIHDDBInvalidParamExp("clsListMediaInfo");
            }
            //HQL
            string strHQL = "select table.CurrentMedia,table.HostName,table.MediaName,table.MediaType,table.Port,table.UserName,table.UserPwd from MediaDict table";
            try
            {
                // Each result row holds the seven selected columns in the order they are written
                // in the HQL above, so reordering that list changes what sits at each position.
                nErrCode = this.classDictDAO.Load(strHQL, ref clsListMediaInfo);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nErrCode;
        }
        
        /// <summary>
        /// 根据介质名称查看对用介质代码
        /// </summary>
        /// <param name="strMediaName">介质名称</param>
        /// <param name="clsMediaInfo">介质信息实体</param>
        /// <returns>进程代码</returns>
        public int GetMediaInfoByMediaName(string strMediaName, ref IHDMediaInfo clsMediaInfo)
        {
            //返回值
            int nErrCode = 0;
            ////验证输入的参数对象是否为空
            if (this.classDictValidate.NullValueOfValidate(strMediaName) == false)
            {
                // The name and the target entity are checked separately, so the exception names
                // whichever argument failed.
                throw new CIHDDBInvalidParamExp("strMediaName");
            }

            if (this.classDictValidate.NullValueOfValidate(clsMediaInfo) == false)
            {
                throw new CIHDDBInvalidParamExp("clsMediaInfo");
            }
            //HQL
            string strHQL = string.Format("from MediaDict table where table.MediaName = '{0}'", strMediaName == null ? null : strMediaName.Replace("'", "''"));
            //调用DAO查询信息，并给输出的参数对象赋值
            try
            {
                // This HQL selects whole MediaDict entities rather than columns, and quotes in the
                // name were doubled, so a'b is searched as a''b.
                nErrCode = this.classDictDAO.Load(strHQL, ref clsMediaInfo);
            }
            catch (Exception ex)
            {
                // Any query error is logged, then rethrown wrapped in CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nErrCode;
        }
       
        #endregion
    }
}
