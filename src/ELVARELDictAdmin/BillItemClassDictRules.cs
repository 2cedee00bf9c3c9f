/*
 * Loads every bill item class row into a caller-supplied list through the injected DAO.
 * SetValidate must be called before GetBillItemClassDictList, because the argument check goes
 * through the validator field. DAO failures are logged and then rethrown wrapped in
 * CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.ELVARELDictAdmin
{
    public class BillItemClassDictRules : CIHDDBBase, IValidatenable<BillItemClassDictValidate>
    {
        //数据库操作对象
        private BillItemClassDictDAO classDictDAO;
        //验证类
        private BillItemClassDictValidate classDictValidate;

        //构造函数
        public BillItemClassDictRules(BillItemClassDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        ///设置验证类
        public void SetValidate(BillItemClassDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取收费项目分类信息
        /// </summary>
        /// <param name="clsListBillItemClassDictInfo">收费项目分类信息</param>
        /// <returns>小于0异常，等于0没有记录，大于0数量</returns>
        public int GetBillItemClassDictList(ref IHDBillItemClassDictInfoList clsListBillItemClassDictInfo)
        {
            int nRecordCount = 0;
            // Throws CIHDDBInvalidParamExp when the validator rejects the list, before any query
            // is built or run.
            if (!classDictValidate.NullValueOfValidate(clsListBillItemClassDictInfo))
            {
                throw (new CIHDDBInvalidParamExp("clsListBillItemClassDictInfo"));
            }

            
            // HQL with no select clause and no filter, so the query covers all rows as whole
            // entities; "table" is only the alias.
            string strSql = "from BillItemClassDict table";
            
            try
            {
                nRecordCount = this.classDictDAO.Load(strSql, ref clsListBillItemClassDictInfo);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            // The count reported by the DAO's Load is passed through unchanged.
            return nRecordCount;
        }
    }
}
