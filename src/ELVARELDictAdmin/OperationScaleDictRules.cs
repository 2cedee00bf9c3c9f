/*
 * Loads the operation scale dictionary into a caller-supplied list, ordered by OperationScaleCode.
 * The DAO comes from the constructor and the validator from SetValidate. GetOperationScaleList
 * checks the list, runs the query through the DAO and returns its result. Any exception is logged
 * and wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：手术规模分类字典业务规则。
    /// </summary>
    public class OperationScaleDictRules : CIHDDBBase, IValidatenable<OperationScaleDictValidate>
    {
        private OperationScaleDictDAO classDictDAO;//医疗信息的数据感知类
        /// <summary>
        /// Null until SetValidate; GetOperationScaleList uses it before querying.
        /// </summary>
        private OperationScaleDictValidate classDictValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public OperationScaleDictRules(OperationScaleDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable<OperationScaleDictValidate> 成员
        /// <summary>
        /// 设置业务规则类验证规则
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(OperationScaleDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取手术规模列表
        /// </summary>
        /// <returns></returns>
        public int GetOperationScaleList(ref IHDOperationScaleList clsListOperationScale)
        {
            //返回值
            int nErrCode = 0;
            ////验证输入的参数对象是否为空
            if (this.classDictValidate.NullValueOfValidate(clsListOperationScale) == false)
            {
                throw new CIHDDBInvalidParamExp("clsListOperationScale");
            }
            //HQL
            string strHQL = "from OperationScaleDict table order by table.OperationScaleCode";
            try
            {
                // The HQL selects whole OperationScaleDict entities sorted by code, so the list
                // arrives in code order.
                nErrCode = this.classDictDAO.Load(strHQL, ref clsListOperationScale);
            }
            catch (Exception ex)
            {
                // The exception is logged before being wrapped, so the original is recorded.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nErrCode;
        }
       
        #endregion
    }
}
