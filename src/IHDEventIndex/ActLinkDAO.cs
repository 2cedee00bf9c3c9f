/*
 * Saves and reads ActLink rows through the BaseDAO session: SaveList saves each link and flushes
 * once, and Load runs caller HQL and copies each entity into an IHDActLinkInfo.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    public class ActLinkDAO : BaseDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public ActLinkDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 插入多条 活动关联表信息
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        public List<ActLink> SaveList(List<ActLink> entityList)
        {
            // Every entity is saved before a single Flush, so all the inserts are sent together.
            // The same list is returned, and its entities are now attached to the session.
            foreach (ActLink entity in entityList)
                session.Save(entity);

            session.Flush();

            return entityList;
        }

        /// <summary>
        ///  活动关联查询
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListActLinkInfo"></param>
        /// <returns></returns>
        public Int32 Load(string strHql, ref IHDActLinkInfoList clsListActLinkInfo)
        {
            Int32 nRetCode = 0;
            IQuery iQue = session.CreateQuery(strHql);
            IList<ActLink> lstActLink = iQue.List<ActLink>();

            clsListActLinkInfo = new IHDActLinkInfoList();
            IHDActLinkInfo clsActLink;

            foreach (ActLink linkTemp in lstActLink)
            {
                clsActLink = new IHDActLinkInfo();
                // The source id comes from the key object Id and is cast to a non-null Int64,
                // while the target id stays nullable.
                clsActLink.lSourceActID = (Int64)linkTemp.Id.ActId;         //源活动id
                clsActLink.strLinkTypeCode = linkTemp.LinkTypeCode;  //连接类型代码
                clsActLink.lTargetActID = (Int64?)linkTemp.TargetActId;      //目标活动id
                clsListActLinkInfo.Add(clsActLink);
            }
            nRetCode = clsListActLinkInfo.Count;
            return nRetCode;
        }
    }
}
