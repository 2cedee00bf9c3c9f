/*
 * Gives the LANNEVEL module its own list type on top of the loading in IHDOutpMRDAO.
 */
using NHibernate;
using EMRS.DataModel;
using DataDeal.IHDDiagTreatAdmin;

namespace DataDeal.LANNEVELDiagTreatAdmin
{
    /// <summary>
    /// 门诊病历单的数据访问类：读法同 IHDOutpMRDAO
    /// </summary>
    public class LANNEVELOutpMRDAO : IHDOutpMRDAO
    {
        public LANNEVELOutpMRDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 按HQL取出门诊病历单，替换调用者的列表
        /// </summary>
        /// <returns>取出的记录数</returns>
        public int Load(string strHql, ref LANNEVELOutpMRList clsListOutpMR)
        {
            IHDOutpMRList clsList = null;
            // The base overload fills an IHDOutpMRList. Its items are copied into a new
            // LANNEVELOutpMRList that replaces the caller's reference, and the base count is
            // returned.
            int nRecord = Load(strHql, ref clsList);
            clsListOutpMR = new LANNEVELOutpMRList();
            clsListOutpMR.AddRange(clsList);
            return nRecord;
        }
    }
}
