/*
 * Declares an internal HuanYaoDAO class that has only an empty constructor.
 */
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using System.Data.SqlClient;

using EMRS.DataModel;
using System.Data.Common;

namespace DataDeal.IHDOrdersTreat
{
    class HuanYaoDAO
    {
        public HuanYaoDAO()
        {
        }

    }
}
