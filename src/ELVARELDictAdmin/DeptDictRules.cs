/*
 * Looks up departments in the department dictionary, either as a filtered list of department rows
 * or as a single department code found by name. Each method builds an HQL string, passes it to the
 * DAO with a ref result and returns the DAO's count. SetValidate must be called before
 * SearchDeptList, because its null checks use the stored validator. Errors from the DAO are logged
 * and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class DeptDictRules : CIHDDBBase, IValidatenable<DeptDictValidate>
    {
        DeptDictDAO classDictDAO;
        DeptDictValidate classDictValidate;

        public DeptDictRules(DeptDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(DeptDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
		/// 查询科室列表
		/// </summary>
		/// <returns></returns>
        public int SearchDeptList(IHDDeptInfoQry clsDeptInfoQry, ref IHDDeptInfoList clsListDeptInfo)
		{
			int iRes = 0;
			
			if(!classDictValidate.NullValueOfValidate(clsDeptInfoQry))
			{
				throw new CIHDDBInvalidParamExp("clsDeptInfoQry");
			}
			if(!classDictValidate.NullValueOfValidate(clsListDeptInfo))
			{
				throw new CIHDDBInvalidParamExp("clsListDeptInfo");
			}

            // Placeholders {0} to {7} are filled once here, and "1 = 1" lets every later filter
            // start with "and".
            string strHql = "select {0},{1},{2},{3},{4},{5},{6} from {7} where 1 = 1";
            strHql = string.Format(strHql,
                "t.DeptCode", 
				"t.DeptName",
				"t.DeptAlias",
                "t.ClinicAttr",
                "t.OutpOrInp",
                "t.InternalOrSergery",
				"t.InputCode",
                "DeptDict t");

            // A department code takes precedence: when one is set, the clinic-attribute,
            // outpatient/inpatient and internal/surgery filters are all ignored. For code 0101 the
            // query gains " and t.DeptCode = '0101'".
            if (clsDeptInfoQry.strDeptCode!= null && clsDeptInfoQry.strDeptCode != string.Empty)
            {
                strHql = strHql + " and {0} = '" + clsDeptInfoQry.strDeptCode.Replace("'", "''") + "'";
                strHql = string.Format(strHql, "t.DeptCode");
            }
            else
            {
                if (clsDeptInfoQry.eDeptClinicAttr != null)
                {
                    // Enum values are appended as plain integers without quotes, for example " and
                    // t.ClinicAttr = 1".
                    strHql = strHql + string.Format(" and {0} = " + (int?)clsDeptInfoQry.eDeptClinicAttr, "t.ClinicAttr");
                }
                if (clsDeptInfoQry.eDeptOutpOrInp != null)
                {
                    strHql = strHql + string.Format(" and {0} = " + (int?)clsDeptInfoQry.eDeptOutpOrInp, "t.OutpOrInp");
                }
                if (clsDeptInfoQry.nInteralOrSergery != null)
                {
                    strHql = strHql + string.Format(" and {0} = " + clsDeptInfoQry.nInteralOrSergery, "t.InternalOrSergery");
                }
            }
            // This filter is applied after either branch, so every result drops rows whose input
            // code matches the CIHDDBBase exclusion pattern; the rows are then sorted by SerialNo.
            strHql = strHql + string.Format(" and {0} not like '" + CIHDDBBase.EXCLUDE_INPUTCODE + "'", "t.InputCode");
            //排序
            strHql = strHql + string.Format(" order by {0}", "t.SerialNo");
			try
			{
				iRes = classDictDAO.Load(strHql, ref clsListDeptInfo);
			}
			catch(Exception e)
			{
				AddLog(e);
				throw new CIHDDBException(e);
			}
			
			return iRes;
		}

        public int GetDeptCodeByDeptName(string strDeptName, ref string strDeptCode)
        {
            int iRes = 0;

            //参数检查
            if (string.IsNullOrEmpty(strDeptName))
            {
                throw new CIHDDBInvalidParamExp("strDeptName");
            }

            //组织用于查询的HQL语句
            string strHql = "select {0} from {1} where {2} = '{3}'";
            // The name must match exactly, with single quotes doubled; the code comes back through
            // strDeptCode, and the DAO's return value is passed on unchanged.
            strHql = string.Format(strHql,
                "t.DeptCode",
                "DeptDict t",
                "t.DeptName",
                strDeptName.Replace("'", "''"));
            try
            {
                iRes = classDictDAO.Load(strHql, ref strDeptCode);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return iRes;
        }
    }
}
