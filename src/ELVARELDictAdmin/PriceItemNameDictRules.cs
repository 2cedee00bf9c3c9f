/*
 * Looks up the input code of a price item from its class and name. Both arguments are validated,
 * quoted into an HQL query on the composite key parts, and passed to PriceItemNameDictDAO.Load,
 * whose result count is returned. SetValidate must be called first to supply the validator.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class PriceItemNameDictRules : CIHDDBBase, IValidatenable<PriceItemNameDictValidate>
    {
        private PriceItemNameDictDAO classDictDAO;
        private PriceItemNameDictValidate classDictValidate;

        public PriceItemNameDictRules(PriceItemNameDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        public void SetValidate(PriceItemNameDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        private static string EscapeLiteral(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        //根据项目类别和项目名称检索输入码
        public int GetPriceItemNameInputCode(string strItemClass, string strItemName, ref string strInputCode)
        {
            int numResult = 0;
            string strSQL;
            // The class is checked before the name, so when both are invalid the exception names
            // strItemClass.
            if (classDictValidate.NullValueOfValidate(strItemClass) == false)
            {
                throw new CIHDDBInvalidParamExp("strItemClass");
            }
            if (classDictValidate.NullValueOfValidate(strItemName) == false)
            {
                throw new CIHDDBInvalidParamExp("strItemName");
            }

            // For class A and name x'y, the text ends with table.Id.ItemClass='A' and
            // table.Id.ItemName='x''y'.
            strSQL = string.Format("select {0} from {1} where {2}='{3}' and {4}='{5}'",
                 "table.InputCode", "PriceItemNameDict table", "table.Id.ItemClass", EscapeLiteral(strItemClass), "table.Id.ItemName", EscapeLiteral(strItemName));
            try
            {
                numResult = classDictDAO.Load(strSQL, ref strInputCode);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return numResult;
        }
    }
}
