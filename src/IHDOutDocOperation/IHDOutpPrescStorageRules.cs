/*
 * Looks up drug storage departments for a charge type name. It joins drug_storage_dept to
 * charge_type_dict on storage_type, filters by the given name and orders by storage code. The DAO
 * fills the caller's list and returns the count, and errors are logged and rethrown as
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDOutDocOperation;

namespace DataDeal.IHDOutDocOperation
{
    public class IHDOutpPrescStorageRules : CIHDDBBase, IValidatenable<IHDOutpPrescStorageValidate>
    {
        #region private var
        
        private IHDOutpPrescStorageDAO clsDAO = null;
        private IHDOutpPrescStorageValidate clsValidate = null;//参数验证类
        #endregion

        #region private fun
        #endregion

        #region public fun
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="clsDAO"></param>
        public IHDOutpPrescStorageRules(IHDOutpPrescStorageDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置参数验证类
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(IHDOutpPrescStorageValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        public int SearchOutpPrescStorage(string strChargeTypeName,ref EMRS.DataModel.IHDOutpPrescStorageList clsListOutpPrescStorage)
        {


            int nTotalCount = 0;
            try
            {
                string strSql = "select {0},{1},{2} from {3},{4} where {5}={6} ";
                strSql = IHDFormatSQL.FormatSQL(strSql, "t1.storage_code","t1.storage_name","t1.storage_type","drug_storage_dept t1", "charge_type_dict t2","t1.storage_type","t2.storage_type");

                
                // Starts null; += on a null string concatenates as if it were empty, so strTmp2
                // ends up holding only the filter clause.
                string strTmp2 = null;

                // Quotes are doubled for SQL, and braces are doubled so string.Format keeps them
                // literal: a{b}'c becomes a{{b}}''c before formatting and a{b}''c after. A null
                // name filters on an empty name.
                strTmp2 += string.Format(" and {0}= '" + (strChargeTypeName ?? string.Empty).Replace("'", "''").Replace("{", "{{").Replace("}", "}}") + "' order by {1}", "t2.charge_type_name", "t1.storage_code");

                strSql += strTmp2;

                nTotalCount = clsDAO.Load(strSql, ref clsListOutpPrescStorage);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nTotalCount;
        }
        #endregion
    }
}
