/*
 * Reads drug storage departments through the DAO given to the constructor, either as one record by
 * storage code or as the full list. Both methods build HQL and check that their arguments are not
 * null through the validator set by SetValidate, so SetValidate must be called first. Each returns
 * the DAO's count, and DAO errors are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class DrugStorageDeptRules: CIHDDBBase, IValidatenable<DrugStorageDeptValidate>
    {
        DrugStorageDeptDAO classDictDAO;
        DrugStorageDeptValidate classDictValidate;

        public DrugStorageDeptRules(DrugStorageDeptDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(DrugStorageDeptValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
        /// 根据药房药剂代码取得药房信息
        /// </summary>
        /// <param name="strStorageCode"></param>
        /// <param name="clsDrugStorageDept"></param>
        /// <returns></returns>
        public int GetDrugStorageDept(string strStorageCode, ref IHDDrugStorage clsDrugStorageDept)
        {
            int iRes = 0;

            if (!classDictValidate.NullValueOfValidate(strStorageCode))
            {
                throw new CIHDDBInvalidParamExp("strStorageCode");
            }
            if (!classDictValidate.NullValueOfValidate(clsDrugStorageDept))
            {
                throw new CIHDDBInvalidParamExp("clsDrugStorageDept");
            }
            // The storage code must match exactly, and each ' in it is doubled so the value stays
            // inside its quotes. The record is loaded into the instance passed in, which must not
            // be null.
            string strHql = string.Format("from DrugStorageDept table where {0} = '{1}'","table.StorageCode",strStorageCode.Replace("'", "''"));
            try
            {
                iRes = classDictDAO.Load(strHql, ref clsDrugStorageDept);
            }
            catch (Exception e)
            {

                AddLog(e);
                throw new CIHDDBException(e);
            }

            return iRes;
        }

        /// <summary>
        /// 取得药房代码医保代码及药房名称
        /// </summary>
        /// <param name="clsListDrugStorageDept"></param>
        /// <returns></returns>
        public int GetDrugStorageDeptInfo(ref IHDDrugStorageDeptList clsListDrugStorageDept)
        {
            int iRes = 0;

            if (!classDictValidate.NullValueOfValidate(clsListDrugStorageDept))
            {
                throw new CIHDDBInvalidParamExp("clsListDrugStorageDept");
            }

            // Produces "from DrugStorageDept table order by table.StorageType
            // desc,table.StorageName": storage types descending, then names ascending within each
            // type.
            string strHql = string.Format("from {0} order by {1} desc,{2}",
                "DrugStorageDept table", "table.StorageType", "table.StorageName");
            try
            {
                // The list is passed by ref, so the DAO may either fill or replace the caller's
                // instance.
                iRes = classDictDAO.Load(strHql, ref clsListDrugStorageDept);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return iRes;
        }
    }
}
