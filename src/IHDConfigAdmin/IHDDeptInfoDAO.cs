/*
 * Runs a caller-built HQL query that returns department code and DeptDict pairs, and maps each
 * pair to an IHDDeptInfo.
 */
using System.Collections.Generic;
using EMRS.DataModel;

using NHibernate;

using ModelMapping;
using System.Collections;


namespace DataDeal.IHDConfigAdmin
{
    public class IHDDeptInfoDAO : BaseDAO
    {
        public IHDDeptInfoDAO(ISession session)
            : base(session)
        { 
        }

        //根据科室属性查询科室代码和科室名称
        public int Load(string strHql, ref IHDDeptInfoList clsListDeptInfo)
        {
            int nResult = 0;

            IList lstRet = session.CreateQuery(strHql).List();
            clsListDeptInfo = new IHDDeptInfoList();
            // Each row must be a list whose element 0 is the code string and whose element 1 is a
            // DeptDict. A second element of another type becomes null through as, and reading
            // DeptName then throws.
            foreach (IList clsTemp in lstRet)
            {
                string strDeptCode = clsTemp[0] as string;
                DeptDict t = clsTemp[1] as DeptDict;
                IHDDeptInfo clsDeptInfo = new IHDDeptInfo();

                clsDeptInfo.strDeptName = t.DeptName;
                // The code comes from column 0 of the row, not from the DeptDict entity.
                clsDeptInfo.strDeptCode = strDeptCode;
                // Attribute fields pass through GetIntValue and are cast to nullable enums, while
                // InternalOrSergery is cast straight to int?.
                clsDeptInfo.eClinicAttr = (IHDEnumDeptClinicAttr?)(DataTransactionMethod.GetIntValue(t.ClinicAttr));
                clsDeptInfo.nInternalOrSergery = (int?)t.InternalOrSergery;
                clsDeptInfo.eOutpOrInp = (IHDEnumDeptOutpOrInp?)(DataTransactionMethod.GetIntValue(t.OutpOrInp));
                clsDeptInfo.strDeptAlias = t.DeptAlias;
                clsDeptInfo.strInputCode = t.InputCode;

                clsListDeptInfo.Add(clsDeptInfo);
            }
            nResult = clsListDeptInfo.Count;

            return nResult;
        }
    }
}
