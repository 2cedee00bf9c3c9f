/*
 * Reads department dictionary data through an NHibernate session and fills caller-supplied
 * results. The first Load runs caller-supplied HQL whose rows come back as positional column
 * arrays, maps seven columns of each row into an IHDDeptInfo, and returns how many entries the
 * list holds. The second Load expects a single value and reports 1 only when a non-empty code
 * comes back. Column order and the single-result shape both depend on the query the caller passes
 * in.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 科室字典表数据库表访问层
    /// </summary>
    public class DeptDictDAO : BaseDAO, IDeptDict<ModelMapping.DeptDict>, IIHDDeptInfo<ModelMapping.DeptDict>
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="session">ISession</param>
        public DeptDictDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询科室字典表
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListDeptInfo">科室字典表数据</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDDeptInfoList clsListDeptInfo)
        {
            int nNum = 0;

            IList rs = session.CreateQuery(strHql).List();
            // The list is cleared before the null check, so earlier contents are dropped even when
            // no rows are returned; the list must be non-null or Clear throws.
            clsListDeptInfo.Clear();

            if (rs == null)
            {
                return nNum;
            }

            IHDDeptInfo deptInfo = null;
            // Each row is cast to IList, so the HQL must select scalar columns in this order:
            // code, name, alias, clinic attribute, outpatient/inpatient flag, internal/surgery
            // flag, input code.
            foreach (System.Collections.IList obj in rs)
            {
                deptInfo = new IHDDeptInfo();
                // 科室名称
                deptInfo.strDeptName = DataTransactionMethod.GetStrValue(obj[1]);
                // 科室编码
                deptInfo.strDeptCode = DataTransactionMethod.GetStrValue(obj[0]);
                // 科室类型
                deptInfo.eClinicAttr = DataTransactionMethod.GetEnumValue<IHDEnumDeptClinicAttr>(DataTransactionMethod.GetIntValue(obj[3]));
                // 是否是内科
                deptInfo.nInternalOrSergery = DataTransactionMethod.GetIntValue(obj[5]);
                // 是否住院
                deptInfo.eOutpOrInp = DataTransactionMethod.GetEnumValue<IHDEnumDeptOutpOrInp>(DataTransactionMethod.GetIntValue(obj[4]));
                // 科室别名
                deptInfo.strDeptAlias = DataTransactionMethod.GetStrValue(obj[2]);
                // 输入码
                deptInfo.strInputCode = DataTransactionMethod.GetStrValue(obj[6]);

                clsListDeptInfo.Add(deptInfo);
            }

            nNum = clsListDeptInfo.Count;

            return nNum;
        }

        /// <summary>
        /// 根据科室编码，科室字典表数据
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="strDeptCode">科室编码</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref string strDeptCode)
        {
            int nNum = 0;

            object rs = session.CreateQuery(strHql).UniqueResult();
            // NHibernate's UniqueResult throws when more than one row matches; a null or empty
            // converted code leaves nNum at 0.
            strDeptCode = DataTransactionMethod.TakeUniqueResultTransfer<string>(rs);

            if (!string.IsNullOrEmpty(strDeptCode))
            {
                nNum = 1;
            }

            return nNum;
        }
    }
}
