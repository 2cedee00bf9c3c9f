/*
 * Runs a caller-supplied HQL query through the NHibernate session and copies each EmrTimelineDict
 * result into an IHDTimeLine. The filled list comes back through the ref parameter and the row
 * count as the return value.
 */
namespace DataDeal.IHDRemindInfo
{
    using EMRS.DataModel;
    using ModelMapping;
    using NHibernate;
    using System.Collections.Generic;

    public class EmrTimelineDictDAO : BaseDAO, IEmrTimelineDictDAO<Remind>
    {
        public EmrTimelineDictDAO(ISession session) : base(session)
        {
        }

        public int Load(string strHql, ref IHDTimeLineList clsListTimeLine)
        {
            int count = 0;
            IQuery query = base.session.CreateQuery(strHql);
            IList<EmrTimelineDict> list = query.List<EmrTimelineDict>();
            // The ref argument is always replaced, so any list the caller passed in is dropped. An
            // empty result yields an empty list and 0.
            clsListTimeLine = new IHDTimeLineList();
            foreach (EmrTimelineDict dict in list)
            {
                IHDTimeLine item = new IHDTimeLine();
                item.nEMRRecTimeLine = new int?((int) dict.EmrRecTimeline);
                item.strDescription = dict.Description;
                item.strEMRTypeID = dict.EmrTypeId;
                item.strEMRTypeName = dict.EmrTypeName;
                clsListTimeLine.Add(item);
            }
            count = clsListTimeLine.Count;
            return count;
        }
    }
}
