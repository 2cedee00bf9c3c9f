/*
 * Runs an HQL query over clinic-system-class entities and copies each row into a new
 * IHDClinicSystemClass in the caller's list, converting each field through DataTransactionMethod.
 * The list is emptied once the query returns and before any row is added. The final count of the
 * list is the result.
 */
using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 病历系统类别字典数据访问类
    /// </summary>
    public class ClinicSystemClassDictDAO : BaseDAO
    {
        public ClinicSystemClassDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 查询病历系统类别字典列表。The HQL must select whole ClinicSystemClassDict entities.
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsListClinicSystemClass">输出参数，病历系统类别字典列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref IHDClinicSystemClassList clsListClinicSystemClass)
        {
            int nSuccess = 0;
            // The query runs before Clear, so if it throws, the caller's list keeps its old
            // contents.
            IList iltQuery = session.CreateQuery(strHql).List();
            // The caller must pass a list object, because it is cleared and refilled in place; a
            // null list throws here.
            clsListClinicSystemClass.Clear();
            if (iltQuery == null)
            {
                return nSuccess;
            }
            // Each element is cast to ClinicSystemClassDict, so a projection HQL that returns
            // scalars or object arrays fails here with InvalidCastException.
            foreach (ClinicSystemClassDict row in iltQuery)
            {
                IHDClinicSystemClass clsClinicSystemClass = new IHDClinicSystemClass();
                clsClinicSystemClass.nSerialNo = DataTransactionMethod.GetIntValue(row.SerialNo);//序号
                clsClinicSystemClass.strClinicSystemClassCode = DataTransactionMethod.GetStrValue(row.ClinicSystemClassCode);//类别编码
                clsClinicSystemClass.strClinicSystemClassName = DataTransactionMethod.GetStrValue(row.ClinicSystemClassName);//类别名称
                clsClinicSystemClass.strInputCode = DataTransactionMethod.GetStrValue(row.InputCode);//输入码
                clsListClinicSystemClass.Add(clsClinicSystemClass);
            }
            // The list was cleared first, so its count equals the rows read: a query that returns
            // 3 entities gives 3.
            nSuccess = clsListClinicSystemClass.Count;
            return nSuccess;
        }
    }
}
