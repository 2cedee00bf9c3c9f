/*
 * Fetches every operation result status entity ordered by serial number by passing the HQL to the
 * DAO, which fills the caller's list. SetValidate must run before the fetch, since the check
 * dereferences the validator. DAO errors are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class OperationResultStatusDictRules :
CIHDDBBase,
IValidatenable<OperationResultStatusDictValidate>
    {
        private OperationResultStatusDictDAO classDictDAO;
        private OperationResultStatusDictValidate classDictValidate;

        public OperationResultStatusDictRules(OperationResultStatusDictDAO
    classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(OperationResultStatusDictValidate
    validateClass)
        {
            classDictValidate = validateClass;
        }

        public int GetOperationResultStatus(ref IHDOperationResultStatusList
    clsListOperationResultStatus)
        {
            int nRet = 0;
            // A false result raises CIHDDBInvalidParamExp. This happens outside the try, so the
            // caller gets it unwrapped.
            if (!classDictValidate.NullValueOfValidate(clsListOperationResultStatus))
            {
                throw new CIHDDBInvalidParamExp("clsListOperationResultStatus");
            }
            // A whole-entity query, not a column projection, so NHibernate returns mapped
            // OperationResultStatusDict objects.
            string strHql = "from OperationResultStatusDict table order by table.SerialNo";
            try
            {
                nRet = classDictDAO.Load(strHql, ref clsListOperationResultStatus);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }
    }
}
