/*
 * Returns the whole blood component dictionary. GetBloodComponentList checks the ref list with the
 * validator set through SetValidate. It then passes the DAO an HQL that selects every
 * BloodComponent entity, with no filter or ordering. Database errors are logged and rethrown as
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class BloodComponentRules : CIHDDBBase, IValidatenable<BloodComponentValidate>
    {
        private BloodComponentDAO classDictDAO;//血成分字典的数据感知类
        /// <summary>
        /// Null until SetValidate runs; GetBloodComponentList dereferences it, so the validator
        /// must be set first.
        /// </summary>
        private BloodComponentValidate classDictValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO">血成分字典的数据感知类</param>
        public BloodComponentRules(BloodComponentDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        /// <summary>
        /// 设置业务规则类验证规则。
        /// </summary>
        /// <param name="validateClass">BloodComponentValidate对象</param>
        public void SetValidate(BloodComponentValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取血成分列表。
        /// </summary>
        /// <param name="clsListBloodComponent">输出参数，血成分列表。</param>
        /// <returns></returns>
        public int GetBloodComponentList(ref IHDBloodComponentList clsListBloodComponent)
        {
            int nSuccess = 0;
            //验证输入参数。
            if (this.classDictValidate.NullValueOfValidate(clsListBloodComponent) == false)
            {
                // A list the validator rejects stops the call here, before any query is built.
                throw new CIHDDBInvalidParamExp("clsListBloodComponent");
            }

            //拼HQL
            string strHQL = "from BloodComponent table";

            try
            {
                //查询血成分
                nSuccess = this.classDictDAO.Load(strHQL, ref clsListBloodComponent);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            // The DAO's result is returned as is; a failed query never reaches this line because
            // it throws.
            return nSuccess;
        }
        #endregion
    }
}
