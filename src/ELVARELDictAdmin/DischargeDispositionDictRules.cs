/*
 * Loads the full discharge disposition dictionary into a caller-supplied IHDDischargeTypeList. The
 * DAO is held from construction and the validator is set through SetValidate.
 * GetDischargeDispositionDictList validates the list and queries every DischargeDispositionDict
 * entity, with no filter or order. It passes the DAO's result straight back.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：出院去向字典业务规则。
    /// </summary>
    public class DischargeDispositionDictRules : CIHDDBBase, IValidatenable<DischargeDispositionDictValidate>
    {
        private DischargeDispositionDictDAO classDictDAO;//医疗信息的数据感知类
        /// <summary>
        /// Must be set through SetValidate before the list method is called, or the null check
        /// itself throws.
        /// </summary>
        private DischargeDispositionDictValidate classDictValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public DischargeDispositionDictRules(DischargeDispositionDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<DischargeDispositionDictValidate> 成员
        /// <summary>
        /// 设置业务规则类验证规则
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(DischargeDispositionDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取出院去向列表
        /// </summary>
        /// <returns></returns>
        public int GetDischargeDispositionDictList(ref IHDDischargeTypeList clsListDischargeType)
        {
            //返回值
            int nErrCode = 0;
            ////验证输入的参数对象是否为空
            if (this.classDictValidate.NullValueOfValidate(clsListDischargeType) == false)
            {
                // The exception carries the name of the argument that failed validation.
                throw new CIHDDBInvalidParamExp("clsListDischargeType");
            }
            //HQL
            string strHQL = "from DischargeDispositionDict table";
            try
            {
                nErrCode = this.classDictDAO.Load(strHQL, ref clsListDischargeType);
            }
            catch (Exception ex)
            {
                // Logging happens before wrapping, so the original exception is recorded even if
                // the caller handles the wrapper.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nErrCode;
        }
        #endregion
    }
}
