/*
 * Looks up the charge types linked to one identity by building an entity query on
 * ChargeTypeVsIdentity and letting the DAO fill a list that the caller supplies. SetValidate must
 * run before the lookup, because the validator is dereferenced without a null check.
 */
using EMRS.DataModel;
using System;
using System.Collections.Generic;
using NHibernate;
namespace DataDeal.IHDConfigAdmin {
    /// <summary>
    /// 身份与收费类别设置
    /// 创建时间：2012年3月6日
    /// 创建目的：为UI提供业务接口
    /// </summary>
    public class ChargeTypeVsIdentityRules : CIHDDBBase, IValidatenable<ChargeTypeVsIdentityValidate> {
        private ChargeTypeVsIdentityDAO clsDAO;  //业务操作层引用
        private ChargeTypeVsIdentityValidate clsValidate;  //校验器
        public ChargeTypeVsIdentityRules(ChargeTypeVsIdentityDAO clsDAO) {
            this.clsDAO = clsDAO;
        }
        #region 注入校验
        public void SetValidate(ChargeTypeVsIdentityValidate validateClass) {
            clsValidate = validateClass;
        }
        #endregion
        #region 根据参与者类型查询收费类型
        /// <summary>
        /// 根据参与者类型查询收费类型
        /// </summary>
        /// <returns>查询得到的个数</returns>
        public int GetChargeTypeByIdentity(string strIdentity, ref List<string> strListChargeType) {
            // These checks sit outside the try, so bad input surfaces as an unlogged, unwrapped
            // CIHDDBInvalidParamExp. The list must already exist, since it is not created here.
            if (clsValidate.NullValueOfValidate(strIdentity))
                throw new CIHDDBInvalidParamExp("strIdentity");
            if (clsValidate.NullValueOfValidate(strListChargeType))
                throw new CIHDDBInvalidParamExp("strListChargeType");

            int nRet = 0;
            try {
                string strSql = "from {0} where {1} = '{2}' ";
                strSql = IHDFormatSQL.FormatSQL(strSql,new object[]
                {
                    "ChargeTypeVsIdentity T1",
                    "T1.Identity", EscapeLiteral(strIdentity)
                });

                // The DAO's count becomes the result, and any failure in building or running the
                // query is logged and wrapped.
                nRet = clsDAO.Load(strSql, ref strListChargeType);
            } catch (Exception e) {
                CIHDDBBase.AddLog(e);
                throw (new CIHDDBException(e));
            }
            return nRet;
        }
        #endregion

        private static string EscapeLiteral(string value) {
            return value.Replace("'", "''");
        }
    }
}
