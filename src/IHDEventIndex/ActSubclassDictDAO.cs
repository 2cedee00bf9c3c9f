/*
 * Reads every ActSubclassDict entity through the session, with no filter or ordering, and returns
 * them as a typed list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using NHibernate;
using ModelMapping;
namespace DataDeal.IHDEventIndex
{
    public class ActSubclassDictDAO : BaseDAO
    {
        public ActSubclassDictDAO(ISession session) : base(session) { }

        public IList<ActSubclassDict> Load()
        {
            IQuery query = session.CreateQuery("from ActSubclassDict");
            IList<ActSubclassDict> list = query.List<ActSubclassDict>();
            return list;
        }

    }
}
