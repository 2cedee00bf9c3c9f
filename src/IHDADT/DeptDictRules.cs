/*
 * Reads the department dictionary through DeptDictDAO, either as every DeptDict row or as one row
 * loaded by its code. Failures are logged with AddLog and rethrown wrapped in CIHDDBException.
 */
using System;
using DataDeal;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 科室信息数据处理
    /// </summary>
    public class DeptDictRules : CIHDDBBase
    {
        private DeptDictDAO clsDeptDictDAO;
        private DeptDictValidate clsDeptDictValidate;

        /// <summary>
        /// 科室信息数据处理的构造函数
        /// </summary>
        /// <param name="clsDAO">科室信息DAO</param>
        public DeptDictRules(DeptDictDAO clsDAO)
        {
            clsDeptDictDAO = clsDAO;
        }

        /// <summary>
        /// 科室信息数据处理的设置校验器方法
        /// </summary>
        /// <param name="clsValidate">科室信息校验器</param>
        public void SetValidate(DeptDictValidate clsValidate)
        {
            clsDeptDictValidate = clsValidate;
        }

        /// <summary>
        /// 从科室字典表中获取全部科室信息
        /// </summary>
        /// <param name="clsListDeptInfo">返回的科室信息列表</param>
        /// <returns>存在科室字典表中返回1，不存在科室字典表中返回0</returns>
        public int GetEHRDeptList(ref IHDDeptInfoList clsListDeptInfo)
        {
            int nResult = 0;
            string strMessage = string.Empty;
            string strHql = "from DeptDict";
            // A null list is created so the DAO always has an object to fill; an existing list is
            // passed on as given.
            if (null == clsListDeptInfo)
                clsListDeptInfo = new IHDDeptInfoList();
            try
            {
                // The count the DAO returns is passed back unchanged.
                nResult = clsDeptDictDAO.GetEHRDeptList(strHql, ref clsListDeptInfo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="strDeptCode">科室编码</param>
        /// <param name="DeptDictInfo">科室编码对象</param>
        /// <returns></returns>
        public int getDeptDictInfo(string strDeptCode, ref ModelMapping.DeptDict DeptDictInfo)
        {
            int iReturn = 0;
            try
            {
                // Checked inside the try, so an empty code is logged and reaches the caller as
                // CIHDDBException.
                if (strDeptCode == null || strDeptCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("strDeptCode");

                // The caller's ref object is replaced by Load's result; 1 is returned only when
                // that result is not null, otherwise 0.
                DeptDictInfo = this.clsDeptDictDAO.Load(strDeptCode);

                if (DeptDictInfo != null)
                    iReturn = 1;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturn;
        }
    }
}
