/*
 * Fetches all nursing class rows, with no filter or sort, into a list the caller supplies, using
 * the DAO passed to the constructor. SetValidate must run first, because the null check uses the
 * stored validator. DAO errors are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class NursingClassDictRules : CIHDDBBase, IValidatenable<NursingClassDictValidate>
    {
        NursingClassDictDAO classDictDAO;
        NursingClassDictValidate classDictValidate;

        public NursingClassDictRules(NursingClassDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(NursingClassDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        public int GetNursingClassList(ref IHDNursingClassList clsListNursingClass)
        {
            int iRes = 0;

            if (!classDictValidate.NullValueOfValidate(clsListNursingClass))
            {
                throw new CIHDDBInvalidParamExp("clsListNursingClass");
            }

            // With no order by clause, row order is whatever the database returns.
            string strHql = "from NursingClassDict table";
            try
            {
                iRes = classDictDAO.Load(strHql, ref clsListNursingClass);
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
