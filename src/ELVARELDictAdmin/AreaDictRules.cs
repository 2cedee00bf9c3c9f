/*
 * Looks up one area name by its area code. The DAO comes in through the constructor and the
 * validator through SetValidate. GetAreaNameByCode checks the code and builds an HQL projection of
 * AreaName filtered by AreaCode. The DAO then writes the name into the ref argument. SetValidate
 * must run before the lookup, because the check reads the validator field.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：地区字典业务规则。
    /// </summary>
    public class AreaDictRules : CIHDDBBase, IValidatenable<AreaDictValidate>
    {
        private AreaDictDAO classDictDAO;//医疗信息的数据感知类
        /// <summary>
        /// Stays null until SetValidate is called; GetAreaNameByCode uses it first, so calling the
        /// lookup earlier throws NullReferenceException.
        /// </summary>
        private AreaDictValidate classDictValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public AreaDictRules(AreaDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<AreaDictValidate> 成员
        /// <summary>
        /// 设置业务规则类验证规则
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(AreaDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 根据地区代码获取地区名称
        /// </summary>
        /// <param name="strAreaCode">地区代码</param>
        /// <param name="strAreaName">地区名称</param>
        /// <returns></returns>
        public int GetAreaNameByCode(string strAreaCode, ref string strAreaName)
        {
            //返回值
            int nErrCode = 0;
            ////验证输入的参数对象是否为空
            if (this.classDictValidate.NullValueOfValidate(strAreaCode) == false)
            {
                // Thrown before any HQL is built, so no query runs for a code the validator
                // rejects.
                throw new CIHDDBInvalidParamExp("strAreaCode");
            }
            //拼HQL
            string strHQL = string.Format("select {0} from {1} where {2}='{3}'", "table.AreaName", "AreaDict table", "table.AreaCode", strAreaCode == null ? null : strAreaCode.Replace("'", "''"));
            //调用DAO查询信息，并给输出的参数对象赋值
            try
            {
                // The DAO's return code is passed back unchanged; the name itself arrives only
                // through the ref parameter.
                nErrCode = this.classDictDAO.Load(strHQL, ref strAreaName);
            }
            catch (Exception ex)
            {
                // The error is logged first and then rethrown wrapped in CIHDDBException, so
                // callers see one exception type from this layer.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nErrCode;
        }
        #endregion
    }
}
