/*
 * Builds HQL lookups against the clinic item dictionary from the fields of an IHDGetBillingQry and
 * hands them to the DAO. One lookup reads the billing-by-order flag and the other reads the item's
 * ItemDatawin value, and both return their result through a ref parameter. SetValidate must be
 * called before either lookup, because the null check goes through the validator it stores. Any
 * DAO error is logged and rethrown as CIHDDBException, so callers only ever see that one exception
 * type.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class ClinicItemDictRules:CIHDDBBase, IValidatenable<ClinicItemDictValidate>
    {
        ClinicItemDictDAO classDictDAO;

        ClinicItemDictValidate classDictValidate;

        public ClinicItemDictRules(ClinicItemDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(ClinicItemDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
        /// 取得按项目数要求的计费
        /// </summary>
        /// <param name="clsGetBillingQry"></param>
        /// <param name="nBillingByOrder"></param>
        /// <returns></returns>
        public int GetBillingByOrder(IHDGetBillingQry clsGetBillingQry, ref int nBillingByOrder)
        {
            int iRes = 0;

            if (!classDictValidate.NullValueOfValidate(clsGetBillingQry))
            {
                throw new CIHDDBInvalidParamExp("clsGetBillingQry");
            }
            // "where 1=1" lets each optional filter below be appended as " and ..." without
            // tracking which filter comes first.
            string strHql = "select table.BillingByOrder from ClinicItemDict table where 1=1";
            if (clsGetBillingQry.eClinicItemClass != null)
            {
                // The enum is cast to char? so its character value is written between quotes. In
                // the string filters below each ' is doubled, so a code A'1 becomes 'A''1'.
                strHql = strHql + string.Format(" and {0}='{1}'", "table.ItemClass", (char?)clsGetBillingQry.eClinicItemClass);
            }
            // All three filters are optional here; with none set, the query spans the whole table.
            if (clsGetBillingQry.strItemCode != null && clsGetBillingQry.strItemCode != string.Empty)
            {
                strHql = strHql + string.Format(" and {0}='{1}'", "table.ItemCode", clsGetBillingQry.strItemCode.Replace("'", "''"));
            }
            if (clsGetBillingQry.strItemName != null && clsGetBillingQry.strItemName != string.Empty)
            {
                strHql = strHql + string.Format(" and {0}='{1}'", "table.ItemName", clsGetBillingQry.strItemName.Replace("'", "''"));
            }
            try
            {
                iRes = classDictDAO.Load(strHql, ref nBillingByOrder);
            }
            catch (Exception e)
			{
				AddLog(e);
				throw new CIHDDBException(e);
			}

            return iRes;
        }

        public int GetItemDATAWIN(IHDGetBillingQry clsGetBillingQry, ref string strItemDATAWIN)
        {
            int iRes = 0;

            if (!classDictValidate.NullValueOfValidate(clsGetBillingQry))
            {
                throw new CIHDDBInvalidParamExp("clsGetBillingQry");
            }
            string strHql = "select table.ItemDatawin from ClinicItemDict table where 1=1";
            if (clsGetBillingQry.eClinicItemClass != null)
            {
                strHql = strHql + string.Format(" and {0}='{1}'", "table.ItemClass", (char?)clsGetBillingQry.eClinicItemClass);
            }
            else
            {
                // Unlike GetBillingByOrder, this lookup requires both the item class and a
                // non-empty item code, and the exception names the missing member; the item name
                // is never used.
                throw new CIHDDBInvalidParamExp("clsGetBillingQry.eClinicItemClass");
            }
            if (clsGetBillingQry.strItemCode != null && clsGetBillingQry.strItemCode != string.Empty)
            {
                strHql = strHql + string.Format(" and {0}='{1}'", "table.ItemCode", clsGetBillingQry.strItemCode.Replace("'", "''"));
            }
            else
            {
                throw new CIHDDBInvalidParamExp("clsGetBillingQry.strItemCode");
            }
            
            try
            {
                iRes = classDictDAO.Load(strHql, ref strItemDATAWIN);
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
