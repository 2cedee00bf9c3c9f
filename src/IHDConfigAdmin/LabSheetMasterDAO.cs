/*
 * Loads lab sheet type rows through a caller-supplied HQL query. It copies three fields of each
 * entity into a fresh list, which is handed back through the ref argument.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 检验单据类型数据库表访问层
    /// </summary>
    public class LabSheetMasterDAO : BaseDAO
    {
        public LabSheetMasterDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询检验单据类型
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListLabSheet">检验单据类型列表</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDLabSheetList clsListLabSheet)
        {
            IList<LabSheetMaster> list = session.CreateQuery(strHql).List<LabSheetMaster>();
            // The ref argument is replaced, not cleared. Any list the caller passed in, or null,
            // is discarded, so the result holds only this query's rows.
            clsListLabSheet = new IHDLabSheetList();

            foreach (LabSheetMaster obj in list)
            {
                IHDLabSheet clsLabSheet = new IHDLabSheet();
                clsLabSheet.strLabSheetId = obj.LabSheetId;
                clsLabSheet.strClassName = obj.ClassName;
                clsLabSheet.strPerformedBy = obj.PerformedBy;
                clsListLabSheet.Add(clsLabSheet);
            }

            return clsListLabSheet.Count;
        }
    }
}
