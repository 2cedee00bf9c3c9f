/*
 * Turns the rows of a four-column HQL projection into IHDDiagComp objects in the caller's list,
 * which is cleared once the query has returned. Each row is read by position, so the order of the
 * select clause decides which field gets which value. The number of rows added is returned.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 诊疗组字典数据访问类
    /// </summary>
    public class DiagCompGroupDictDAO : BaseDAO
    {
        public DiagCompGroupDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 查询诊疗组字典列表。Columns in order: group code, group name, serial number, input code.
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsListDiagComp">输出参数，诊疗组字典列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref IHDDiagCompList clsListDiagComp)
        {
            int nSuccess = 0;
            // The query runs before Clear, so a failing query leaves the caller's list as it was.
            IList iltQuery = session.CreateQuery(strHql).List();
            clsListDiagComp.Clear();
            if (iltQuery == null)
            {
                return nSuccess;
            }
            // A multi-column NHibernate projection yields one object array per row, which is an
            // IList; a single-column query yields bare scalars and would fail this cast.
            foreach (IList row in iltQuery)
            {
                IHDDiagComp clsDiagComp = new IHDDiagComp();
                // The indices 0 to 3 must match the select order (code, name, serial number, input
                // code); swapping columns in the HQL would put values into the wrong fields
                // without any error.
                clsDiagComp.strDiagCompGroupCode = DataTransactionMethod.GetStrValue(row[0]);//诊疗组编码
                clsDiagComp.strDiagCompGroupName = DataTransactionMethod.GetStrValue(row[1]);//诊疗组名称
                clsDiagComp.nSerialNo = DataTransactionMethod.GetIntValue(row[2]);//序号
                clsDiagComp.strInputCode = DataTransactionMethod.GetStrValue(row[3]);//输入码
                clsListDiagComp.Add(clsDiagComp);
            }
            nSuccess = clsListDiagComp.Count;
            return nSuccess;
        }
    }
}
