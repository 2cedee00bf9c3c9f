/*
 * Runs an HQL query and copies each returned row into the caller's drug administration list, so
 * the list ends up holding only this query's rows. The return value is the number of entries
 * copied. Rows are read by position, so the query must select serial number, code, name and input
 * code in that order.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 给药途径字典对象数据访问对象
    /// </summary>
    public class AdministrationDictDAO : BaseDAO, IAdministrationDict<AdministrationDict>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public AdministrationDictDAO(ISession session) : base(session) { }
        /// <summary>
        /// 加载给药途径字典对象
        /// </summary>
        /// <param name="strHql">查询的DHQL</param>
        /// <param name="clsListDrugAdmin">给药途径列表，输出</param>
        /// <returns>影响行数</returns>
        public int Load(string strHql, ref IHDDrugAdminList clsListDrugAdmin)
        {
            int nReturn = 0;
            IList iList= session.CreateQuery(strHql).List();
            // The list is emptied before the null check, so a null query result still leaves the
            // caller with an empty list and a return of 0. The list argument itself must not be
            // null.
            clsListDrugAdmin.Clear();
            if (null == iList)
                return nReturn;
            // Each element is cast to object[], which fits a multi-column select; a query
            // returning entities or a single column would throw InvalidCastException.
            foreach (object[] item in iList)
            {
                IHDDrugAdmin clsDrugAdmin = new IHDDrugAdmin();
                clsDrugAdmin.nSerialNo = DataTransactionMethod.GetIntValue(item[0]);
                clsDrugAdmin.strAdministrationCode = DataTransactionMethod.GetStrValue(item[1]);
                clsDrugAdmin.strAdministrationName = DataTransactionMethod.GetStrValue(item[2]);
                clsDrugAdmin.strInputCode = DataTransactionMethod.GetStrValue(item[3]);
                clsListDrugAdmin.Add(clsDrugAdmin);
            }
            nReturn = clsListDrugAdmin.Count;
            return nReturn;
        }
   }
}
