/*
 * Reads the sketch class index content and writes new content back as an entity carrying SciUrid
 * 1.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 积极处理数据库访问操作的类
    /// </summary>
    public class SketchClassIndexDAO : BaseDAO
    {


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public SketchClassIndexDAO(ISession session)
            : base(session)
        {
        }
        public int Load(ref byte[] content)
        {
            int nRet = 0;
            IQuery objQuery = this.session.CreateQuery("from SketchClassIndex");

            IList<SketchClassIndex> results = objQuery.List<SketchClassIndex>();

            // Every row's Content overwrites the reference in turn, so the last row wins; with no
            // rows content is left unchanged and 0 is returned.
            foreach (SketchClassIndex result in results)
            {
                content = result.Content;
                nRet = 1;
            }

            return nRet;
        }

        public int Update(byte[] content)
        {
            int nRetVal = 0;

            // Update is given a new, detached instance carrying SciUrid 1 and the new content;
            // Flush sends the change at once, and 1 is returned unless an exception is thrown.
            SketchClassIndex entity = new SketchClassIndex();
            entity.SciUrid = 1;
            entity.Content = content;

            this.session.Update(entity);
            this.session.Flush();


            nRetVal = 1;

            return nRetVal;
        }
    }
}
