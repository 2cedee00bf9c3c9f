/*
 * Looks up the distinct drug specifications held in stock for one drug code and one storage
 * department. The rules object is built with its DAO, and SetValidate must be called before
 * GetDrugStockCount. That method checks its three inputs, builds an HQL join of DrugStock and
 * DrugDict, and hands it to the DAO to fill the caller's string list. Any DAO failure is logged
 * and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 药品药剂类业务层
    /// </summary>
    public class IHDListDrugSpecRules : CIHDDBBase, IValidatenable<IHDListDrugSpecValidate>
    {
        private IHDListDrugSpecDAO classDictDAO;
        private IHDListDrugSpecValidate classDictValidate;

        public IHDListDrugSpecRules(IHDListDrugSpecDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(IHDListDrugSpecValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        /// <summary>
        /// 加载药物的药剂
        /// 方法描述:根据条件加载药物的药剂
        /// </summary>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="strStorage">药品药剂归属科室</param>
        /// <param name="strListDrugSpec">获取的药品药剂集合</param>
        /// <returns>返回查询到药物药剂数</returns>
        public int GetDrugStockCount(string strDrugCode, string strStorage, ref List<string> strListDrugSpec)
        {
            int nReturn = 0;

            //校验输入参数
            if (!classDictValidate.NullValueOfValidate(strListDrugSpec))
            {
                throw new CIHDDBInvalidParamExp("strListDrugSpec");
            }
            if (!classDictValidate.NullValueOfValidate(strDrugCode))
            {
                throw new CIHDDBInvalidParamExp("strDrugCode");
            }
            if (!classDictValidate.NullValueOfValidate(strStorage))
            {
                throw new CIHDDBInvalidParamExp("strStorage");
            }

            // Filled in, this reads: select distinct T1.Id.DrugSpec from DrugStock T1, DrugDict
            // T2, where the two tables match on drug code and spec, T1's drug code and storage
            // equal the quoted inputs, and T1.SupplyIndicator=1. Single quotes in the inputs are
            // doubled, so a code ab'c is written as 'ab''c' and stays inside its literal.
            string hql = string.Format("select distinct {0} from {1},{2} where {3}={4} and {5}={6} and {7}= '{8}' and {9}= '{10}' and {11}=1",
                                        "T1.Id.DrugSpec", "DrugStock T1", "DrugDict T2", "T2.Id.DrugCode", "T1.Id.DrugCode", "T2.Id.DrugSpec", "T1.Id.DrugSpec", "T1.Id.DrugCode", strDrugCode.Replace("'", "''"), "T1.Id.Storage", strStorage.Replace("'", "''"), "T1.SupplyIndicator");

            try
            {
                // The parameter exceptions above are thrown outside this try, so they reach the
                // caller unwrapped and are not logged.
                nReturn = classDictDAO.Load(hql, ref strListDrugSpec);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }

    }
}
