/*
 * Reads and writes the sketch class index, held as a single byte array, through a DAO passed to
 * the constructor. Both operations hand the work to the DAO, return the count it reports, and log
 * any failure before rethrowing it as CIHDDBException.
 */
using System;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 草图分类索引规则类
    /// </summary>
    public class SketchClassIndexRules : CIHDDBBase,
       IValidatenable<SketchClassIndexValidate>
    {
        private SketchClassIndexDAO clsDAO;
        private SketchClassIndexValidate clsValidate;

        /// <summary>
        /// SketchClassIndexRules类的构造方法
        /// </summary>
        /// <param name="clsDAO">表 SKETCH_CLASS_INDEX 的持久类</param>
        public SketchClassIndexRules(SketchClassIndexDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 执行验证
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(SketchClassIndexValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 获取草图分类索引
        /// </summary>
        /// <param name="content">索引内容</param>
        /// <returns>执行成功返回大于0的数，失败返回0。</returns>
        /// <exception cref="CIHDDBException">获取失败时抛出数据库异常.
        /// </exception>
        public int GetSketchClassIndex(ref byte[] content)
        {
            int count = 0;
            try
            {
                // content is passed by ref so the DAO can give the caller's variable the loaded
                // bytes. The count comes straight from the DAO.
                count = this.clsDAO.Load(ref content);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return count;
        }

        /// <summary>
        /// 更新草图分类索引
        /// </summary>
        /// <param name="content">索引内容</param>
        /// <returns>执行成功返回大于0的数，失败返回0。</returns>       
        /// <exception cref="CIHDDBException">获取失败时抛出数据库异常</exception>
        public int UpdateSketchClassIndex(byte[] content)
        {
            int count = 0;
            try
            {
                // The whole array goes to the DAO as the new index content, and the DAO's count is
                // returned unchanged.
                count = this.clsDAO.Update(content);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return count;
        }
    }
}
