/*
 * Looks up a drug's medical insurance flag. GetYBApply validates the drug code, builds an HQL
 * query for the distinct non-null flag of that code, and hands it to the DAO, which writes the
 * flag into the ref argument. SetValidate must be called before GetYBApply, because the validator
 * field starts null and is used first. Database errors are logged and rethrown wrapped in
 * CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 药品字典的逻辑处理的类
    /// </summary>
    public class DrugNameDictRules : CIHDDBBase, IValidatenable<DrugNameDictValidate>
    {
        private DrugNameDictDAO classDictDAO;
        private DrugNameDictValidate classDictValidate;
        /// <summary>
        /// 构造函数
        /// </summary>		
        /// <param name="classDictDAO">
        /// 药品字典的数据访问类的对象的引用
        /// </param>
        public DrugNameDictRules(DrugNameDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }// public DrugNameDictRules(DrugNameDictDAO classDictDAO)
        /// <summary>
        /// 设置药品字典的有效性检查的类的对象的引用
        /// </summary>
        /// <param name="validateClass">
        /// 药品字典有效性检查的类的对象的引用
        /// </param>
        public void SetValidate(DrugNameDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }//public void SetValidate(DrugNameDictValidate validateClass)
         /// <summary>
         /// 根据药品代码查询药品的医保标志
         /// </summary>
         /// <param name="strDrugCode">药品代码,输入</param>
         /// <param name="chYBApplyFlag">药品的医保标志,输出</param>
         /// <returns>影响行数</returns>
        public int GetYBApply(string strDrugCode, ref char chYBApplyFlag)
        {
            int nReturn = 0;
            // A null or empty code is rejected here, before the try block, so this exception
            // reaches the caller without being logged or wrapped.
            if (false == classDictValidate.NullValueOfValidate(strDrugCode))
            {
                throw new CIHDDBInvalidParamExp("strDrugCode");
            }
            // Doubling single quotes keeps the code inside its string literal: the code A'1 is
            // written as 'A''1'. The finished query is select distinct(table.YbapplyFlag) from
            // DrugNameDict table where table.Id.DrugCode= '...' and table.YbapplyFlag is not null.
            string strHql = string.Format("select distinct({0}) from {1} where {2}= '{3}' and {4} is not null"
                , "table.YbapplyFlag", "DrugNameDict table", "table.Id.DrugCode", strDrugCode.Replace("'", "''"), "table.YbapplyFlag");
            try
            {
                nReturn = classDictDAO.Load(strHql, ref chYBApplyFlag);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }       
  }// public class DrugNameDictRules

}
