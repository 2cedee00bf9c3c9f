/*
 * Runs an HQL query on the NHibernate session inherited from BaseDAO and treats each result row as
 * a HospitalIndex entity. For each row it copies the hospital, alias and code into a new
 * IHDHospitalIndex, adds it to the caller's list and returns the list's size.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
	public class HospitalIndexDAO : BaseDAO
	{
		public HospitalIndexDAO(ISession session):base(session)
		{
		}
        /// <summary>
        /// 查询医院信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListHospitalIndex"></param>
        /// <returns></returns>
        public int GetHospitalIndex(string strHql, ref IHDHospitalIndexList clsListHospitalIndex)
        {
            int iResult = 0;
            IList il = session.CreateQuery(strHql).List();
            // Cast throws if the HQL selects anything other than whole HospitalIndex entities,
            // such as a list of projected columns.
            List<HospitalIndex> lhi = il.Cast<HospitalIndex>().ToList();
            IHDHospitalIndex clsHosp;
            foreach (HospitalIndex hosp in lhi)
            {
                clsHosp = new IHDHospitalIndex();
                clsHosp.strHospital = hosp.Hospital;
                clsHosp.strHospital_Alias = hosp.HospitalAlias;
                clsHosp.strHospital_Code = hosp.HospitalCode;
                // The caller's list is appended to, not cleared. With 2 entries already present
                // and 3 rows returned, the count below is 5.
                clsListHospitalIndex.Add(clsHosp);
            }
            iResult = clsListHospitalIndex.Count;
            return iResult;
        }
	}
}
