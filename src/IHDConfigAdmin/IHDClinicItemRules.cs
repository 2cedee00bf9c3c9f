/*
 * Builds the joined HQL that pairs clinical item names with doctor order templates and passes it
 * to IHDClinicItemDAO. SetValidate must be called first, because the argument check goes through
 * clsValidate. Any load failure is logged and wrapped in CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDClinicItemRules : CIHDDBBase, IValidatenable<IHDClinicItemValidate>
    {
        private IHDClinicItemDAO clsDAO;
        private IHDClinicItemValidate clsValidate;

        public IHDClinicItemRules(IHDClinicItemDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        #region IValidatenable<IHDClinicItemValidate> 成员

        public void SetValidate(IHDClinicItemValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        #endregion

        /// <summary>
        /// 获取临床关联项目字典表中的制剂特殊标志
        /// </summary>
        /// <param name="clsListClinicItem">临床关联项目字典表中的制剂特殊标志</param>
        /// <returns>获取资料的数目</returns>
        public int GetClinicItemList(ref IHDClinicItemList clsListClinicItem)
        {
            int nNum = 0;

            // The list must pass the null check, even though the DAO replaces the reference with a
            // new list.
            if (clsValidate.NullValueOfValidate(clsListClinicItem))
            {
                throw new CIHDDBInvalidParamExp("clsListClinicItem");
            }

            try
            {
                // Item names are matched to order text, items whose InputCode matches the
                // EXCLUDE_INPUTCODE pattern are dropped by "not like", and rows are sorted by
                // InputCode. Selecting T1,T2 yields the two-element rows the DAO expects.
                string strHqlCommon = "select T1,T2 from ClinicItemNameDict T1,DocOrderTemp T2 "
                                + "where T1.Id.ItemName=T2.OrderText and T1.InputCode not like '"
                                + EXCLUDE_INPUTCODE
                                + "' order by T1.InputCode";

                nNum = clsDAO.Load(strHqlCommon, ref clsListClinicItem);

            }
            catch (Exception expInst)
            {
                AddLog(expInst);
                throw new CIHDDBException(expInst);
            }

            return nNum;
        }
    }
}
