/*
 * Finds the billing-by-order value for a clinic item from its name and item class. Once a
 * validator is set through SetValidate, GetBillingByOrderByName rejects a name or class the
 * validator refuses. It joins ClinicItemDict to ClinicItemNameDict on item class and item code,
 * and filters by the given name and class. The DAO then writes the BillingByOrder column into the
 * ref int.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    ///计费序号 
    /// </summary>
    public class IHDBillingByOrderRules:CIHDDBBase,IValidatenable<IHDBillingByOrderValidate>
    {
        private IHDBillingByOrderDAO classDictDAO;//计费序号字典表的数据感知类
        /// <summary>
        /// Null until SetValidate; both argument checks in GetBillingByOrderByName go through it.
        /// </summary>
        private IHDBillingByOrderValidate classDictValidate=null;

        //构造函数
        public IHDBillingByOrderRules(IHDBillingByOrderDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        /// <summary>
        /// 设置业务规则类验证规则
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(IHDBillingByOrderValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 通过项目名称和项目类别获取计费分类
        /// </summary>
        /// <param name="strName">项目名称</param>
        /// <param name="eClass">项目类别</param>
        /// <param name="nBillingByOrder">计费分类</param>
        /// <returns></returns>
        public int GetBillingByOrderByName(string strName, IHDEnumClinicItemClass? eClass, ref int nBillingByOrder)
        {
            int nSuccess = 0;
            //验证输入的项目名称是否为空
            if (this.classDictValidate.NullValueOfValidate(strName) == false)
            {
                throw new CIHDDBInvalidParamExp("strName");
            }
            //验证输入的项目类别是否为空
            if (this.classDictValidate.NullValueOfValidate(eClass) == false)
            {
                throw new CIHDDBInvalidParamExp("eClass");
            }
            //拼HQL
            string hql = "select {0} from {1},{2} where {3}={4} and {5}={6} and {7}='{8}' and {9}='{10}'";
            // The eleven arguments fill placeholders 0 to 10 in order: the selected column, the
            // two entities, the two join pairs, then the name and class filters. Single quotes in
            // the name are doubled, so a'b becomes a''b. The class enum is cast to char, so its
            // character value appears inside quotes in the HQL.
            string sqlBillingByOrder = string.Format(hql, new object[] { "T1.BillingByOrder", "ClinicItemDict T1", "ClinicItemNameDict T2",
                        "T1.ItemClass", "T2.Id.ItemClass", "T1.ItemCode", "T2.ItemCode", "T2.Id.ItemName", strName == null ? null : strName.Replace("'", "''"), "T2.Id.ItemClass",eClass!=null?(char?)eClass:null});

            try
            {
                // The DAO's return code is passed through; the billing value itself arrives via
                // the ref argument.
                nSuccess = this.classDictDAO.Load(sqlBillingByOrder, ref nBillingByOrder);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nSuccess;
        }
        #endregion
    }
}
