/*
 * Gives the LANNEVEL module its own list type on top of the clinic-record loading of
 * IHDClinicRecDAO.
 */
using NHibernate;
using EMRS.DataModel;
using DataDeal.IHDDiagTreatAdmin;

namespace DataDeal.LANNEVELDiagTreatAdmin
{
    /// <summary>
    /// 门诊病历记录的数据访问类：读法同 IHDClinicRecDAO
    /// </summary>
    public class LANNEVELClinicRecDAO : IHDClinicRecDAO
    {
        public LANNEVELClinicRecDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 按SQL取出门诊病历记录，替换调用者的列表
        /// </summary>
        /// <returns>取出的记录数</returns>
        public int Load(string strSql, ref LANNEVELClinicRecList clsListClinicRec)
        {
            IHDClinicRecList clsList = null;
            // The base overload fills an IHDClinicRecList. Its items are then copied into a new
            // list that replaces whatever the caller passed in, and the base count is returned.
            int nTotalCount = Load(strSql, ref clsList);
            clsListClinicRec = new LANNEVELClinicRecList();
            clsListClinicRec.AddRange(clsList);
            return nTotalCount;
        }
    }
}
