/*
 * Builds an HQL query over HospitalIndex rows, optionally filtered by hospital code, and passes it
 * to the DAO given to the constructor, which fills the caller's list; any failure is logged and
 * rethrown wrapped in CIHDDBException.
 */
using System;
using ModelMapping;
using NHibernate.Criterion;
using NHibernate;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 医院信息规则
    /// </summary>
    public class HospitalIndexRules:CIHDDBBase
    {
        private HospitalIndexDAO clsHospitalIndexDAO; //医院信息DAO
        private HospitalIndexValidate clsHospitalIndexValidate; //医院信息验证

        /// <summary>
        /// 医院信息规则构造函数
        /// </summary>
        /// <param name="clsDAO">医院信息DAO</param>
        public HospitalIndexRules(HospitalIndexDAO clsDAO)
        {
            clsHospitalIndexDAO = clsDAO;
        }

        /// <summary>
        /// 规则验证类
        /// </summary>
        /// <param name="clsValidate">验证类</param>
        public void SetValidate(HospitalIndexValidate clsValidate)
        {
            clsHospitalIndexValidate = clsValidate;
        }

        /// <summary>
        /// 获取医院信息
        /// </summary>
        /// <param name="strHospitalCode">医院代码</param>
        /// <param name="clsListHospitalIndex">医院信息列表</param>
        /// <returns></returns>
        public int GetHospitalIndex(string strHospitalCode, ref EMRS.DataModel.IHDHospitalIndexList clsListHospitalIndex)
        {
            int result = 0;

            string strSql = string.Empty;
            // The constant 1=1 lets each optional filter be appended with a leading and.
            string hql = "from HospitalIndex t where 1=1 ";

            if (!string.IsNullOrEmpty(strHospitalCode))
            {
                // The three-argument FormatSQL overload is chosen here, so the code is quoted with
                // single quotes doubled: A'B gives t.HospitalCode='A''B'. A null or empty code
                // adds no filter and every row is read.
                hql += IHDFormatSQL.FormatSQL(" and {0}={1}", "t.HospitalCode", strHospitalCode);
            }

            // A null list is replaced before the DAO call, so the DAO always gets an instance and
            // the caller receives it through ref.
            if (clsListHospitalIndex == null)
            {
                clsListHospitalIndex = new EMRS.DataModel.IHDHospitalIndexList();
            }

            try
            {
                result = clsHospitalIndexDAO.GetHospitalIndex(hql, ref clsListHospitalIndex);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return result;
        }
    }
}
