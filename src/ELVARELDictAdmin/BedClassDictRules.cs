/*
 * Loads every bed class row, ordered by input code, into a list the caller supplies, using the DAO
 * given to the constructor. SetValidate must be called first, because the null check goes through
 * the validator it stores. Any DAO failure is logged and rethrown wrapped as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class BedClassDictRules : CIHDDBBase, IValidatenable<BedClassDictValidate>
    {
        BedClassDictDAO classDictDAO;
        BedClassDictValidate classDictValidate;

        public BedClassDictRules(BedClassDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(BedClassDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        public int GetBedClassList(ref IHDBedClassList clsListBedClass)
        {
            int iRes = 0;

            if (!classDictValidate.NullValueOfValidate(clsListBedClass))
            {
                throw new CIHDDBInvalidParamExp("clsListBedClass");
            }

            string strHql = "from BedClassDict table order by table.InputCode";
            try
            {
                // The count returned here is whatever the DAO's Load reports for the filled list.
                iRes = classDictDAO.Load(strHql, ref clsListBedClass);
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
