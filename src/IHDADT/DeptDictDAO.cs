/*
 * Maps department dictionary rows read through an NHibernate session into IHDDeptInfo objects.
 * Load fetches one DeptDict by primary key. GetEHRDeptList runs an HQL string supplied by the
 * caller, casts every result to DeptDict, converts each field through the DataTransactionMethod
 * helpers and appends the result to the caller's list.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using System.Linq;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    public class DeptDictDAO : BaseDAO
    {
        public DeptDictDAO(ISession session) : base(session)
        {
        }
        /// <summary>
        /// session.Get returns null when no row has this key, so callers must check the result.
        /// </summary>
        public DeptDict Load(string id)
        {
            DeptDict ret = session.Get<DeptDict>(id);
            return ret;
        }

        /// <summary>
        /// 获取所有科室信息
        /// </summary>
        /// <param name="clsListDeptInfo"></param>
        /// <returns></returns>
        public int GetEHRDeptList(string strHql, ref IHDDeptInfoList clsListDeptInfo)
        {
            int nRet = 0;

            // The query must select whole DeptDict entities; the Cast below throws
            // InvalidCastException for projections or other entity types.
            IList lstIHDDeptInfo = session.CreateQuery(strHql).List();
            List<ModelMapping.DeptDict> hbmUsers = lstIHDDeptInfo.Cast<ModelMapping.DeptDict>().ToList();
            if (hbmUsers != null && hbmUsers.Count > 0)
            {
                IHDDeptInfo clsDeptInfo;
                foreach (ModelMapping.DeptDict hbmDeptInfo in hbmUsers)
                {
                    clsDeptInfo = new IHDDeptInfo();
                    // The clinic and outpatient/inpatient attributes go through two steps: first
                    // to an int, then to the matching enum.
                    clsDeptInfo.eClinicAttr = DataTransactionMethod.GetEnumValue<IHDEnumDeptClinicAttr>(DataTransactionMethod.GetIntValue(hbmDeptInfo.ClinicAttr));
                    clsDeptInfo.eOutpOrInp = DataTransactionMethod.GetEnumValue<IHDEnumDeptOutpOrInp>(DataTransactionMethod.GetIntValue(hbmDeptInfo.OutpOrInp));
                    clsDeptInfo.nInternalOrSergery = DataTransactionMethod.GetIntValue(hbmDeptInfo.InternalOrSergery);
                    clsDeptInfo.strDeptAlias = DataTransactionMethod.GetStrValue(hbmDeptInfo.DeptAlias);
                    clsDeptInfo.strDeptCode = DataTransactionMethod.GetStrValue(hbmDeptInfo.DeptCode);
                    clsDeptInfo.strDeptName = DataTransactionMethod.GetStrValue(hbmDeptInfo.DeptName);
                    clsDeptInfo.strInputCode = DataTransactionMethod.GetStrValue(hbmDeptInfo.InputCode);


                    // The caller must pass a non-null list; rows are appended after any items it
                    // already holds.
                    clsListDeptInfo.Add(clsDeptInfo);
                }
                // The return value is the whole list's count, not the number of rows added: a list
                // holding 3 items plus 2 new rows returns 5. An empty query result returns 0 even
                // when the list already holds items.
                nRet = clsListDeptInfo.Count;
                return nRet;
            }
            else
            {
                return 0;
            }
        }
    }
}
