/*
 * Loads specimen dictionary entities from caller-supplied HQL through a typed List call. It copies
 * each entity's serial number, codes, name, input code and department code into a new
 * IHDSpecimanList that replaces the caller's reference, and returns the count.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 指标组成成员组数据库表访问层
    /// </summary>
    public class SpecimanDictDAO : BaseDAO
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="session">ISession</param>
        public SpecimanDictDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询指标组成成员组数据
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListSpeciman">指标组成成员组数据</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDSpecimanList clsListSpeciman)
        {
            int nNum = 0;

            IQuery rs = session.CreateQuery(strHql);
            // The typed List call requires every result to be a SpecimanDict, so the HQL must
            // return whole entities.
            IList<ModelMapping.SpecimanDict> objSpeciManDict = rs.List<ModelMapping.SpecimanDict>();
            clsListSpeciman = new IHDSpecimanList();

            IHDSpeciman objSperciMan;

            foreach (ModelMapping.SpecimanDict obj in objSpeciManDict)
            {
                objSperciMan = new IHDSpeciman();

                // A null SerialNo stays null instead of becoming 0; any other value is cast to
                // int.
                objSperciMan.nSerialNo = obj.SerialNo == null ? (int?)null : (int)obj.SerialNo;
                objSperciMan.strSpecimanCode = obj.SpecimanCode;
                objSperciMan.strSpecimanName = obj.SpecimanName;
                objSperciMan.strInputCode = obj.InputCode;
                objSperciMan.strDeptCode = obj.DeptCode;

                clsListSpeciman.Add(objSperciMan);
            }

            // The list starts empty, so the count equals the number of entities returned.
            nNum = clsListSpeciman.Count;

            return nNum;
        }
    }
}
