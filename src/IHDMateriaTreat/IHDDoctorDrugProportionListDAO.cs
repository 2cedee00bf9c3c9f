/*
 * Runs caller-supplied HQL on the session and returns NHibernate's untyped result list as is.
 * Whether the rows are entities or object arrays depends on the query.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using System.Collections;

namespace DataDeal.IHDMateriaTreat
{
    class IHDDoctorDrugProportionListDAO:BaseDAO, IIHDDoctorDrugProportionListDAO
    {

         public IHDDoctorDrugProportionListDAO(ISession session):base(session) 
        {

        }
         public IList SearchDoctorDrugProportion(string strHql)
         {
             return session.CreateQuery(strHql).List();
         }      
    }
}
