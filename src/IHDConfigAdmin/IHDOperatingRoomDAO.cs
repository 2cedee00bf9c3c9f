/*
 * Runs an HQL query for operating rooms and turns each result row into an IHDOperatingRoom. The
 * query must select four values per row, in the order room number, availability flag, department
 * code and department name.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using System.Collections;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDOperatingRoomDAO : BaseDAO
    {
        public IHDOperatingRoomDAO(ISession session)
            : base(session)
        { }

        public int Load(string strHql, ref IHDOperatingRoomList clsListOperatingRoom)
        {
            int iRet = 0;
            IList objs = session.CreateQuery(strHql).List();
            // The caller's list reference is replaced with a new list, so anything it held before
            // is not returned.
            clsListOperatingRoom = new IHDOperatingRoomList();
            foreach (IList objl in objs)
            {
                string strRoomNo = objl[0] as string;
                string strIsAvailable = objl[1] as string;
                string strExeDeptCode = objl[2] as string;
                string strExeDeptName = objl[3] as string;

                IHDOperatingRoom clsOperatingRoom = new IHDOperatingRoom();
                // Only the first character of the flag string is used; a null or empty flag is
                // passed on as null.
                clsOperatingRoom.bAvailable = CIHDDBAccessMethod.ChangebIsAvailable(
                    (string.IsNullOrEmpty(strIsAvailable) || strIsAvailable.Length == 0) ? null : (char?)strIsAvailable[0]);
                clsOperatingRoom.strDeptCode = strExeDeptCode;
                clsOperatingRoom.strDeptName = strExeDeptName;
                clsOperatingRoom.strRoomNo = strRoomNo;
                clsListOperatingRoom.Add(clsOperatingRoom);
            }
            iRet = clsListOperatingRoom.Count;
            return iRet;
        }
    }
}
