/*
 * Answers operation dictionary lookups by name or by code. Each public method validates its
 * argument with the validator set through SetValidate, builds HQL text with the value's quotes
 * doubled, and hands it to a matching OperationDictDAO method. SetValidate has to run before any
 * lookup, since the validator field is otherwise null. DAO failures are logged and rethrown
 * wrapped in CIHDDBException, while rejected arguments raise CIHDDBInvalidParamExp before any
 * query runs.
 */
using System;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    public class OperationDictRules : CIHDDBBase, IValidatenable<OperationDictValidate>
    {
        private OperationDictDAO classDictDAO;
        private OperationDictValidate classDictValidate;

        public OperationDictRules(OperationDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(OperationDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal; for example it's
        /// becomes it''s. Null passes through as null.
        /// </summary>
        private static string EscapeLiteral(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        //根据操作名称,得到操作代码
        public int GetOpCodeByOpName(string strOperationName, ref string strOperationCode)
        {
            int numResult = 0;
            // Validation sits outside the try block, so this exception reaches the caller
            // unwrapped and unlogged.
            if (classDictValidate.NullValueOfValidate(strOperationName) == false)
            {
                throw new CIHDDBInvalidParamExp("strOperationName");
            }
            string strSQL = string.Format("select table.OperationCode from OperationDict table where table.OperationName='{0}'",
                 EscapeLiteral(strOperationName));
            try
            {
               numResult= classDictDAO.Load(strSQL,ref strOperationCode);
            }
            catch (Exception e)
            {
                // The original exception is logged before it is wrapped, so its details are
                // recorded.
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return numResult;
        }

        //根据操作代码,得到操作分类
        public int GetOpScaleByOpCode(string strOperationCode, ref string strOperationScale)
        {
            int numResult = 0;
            if (classDictValidate.NullValueOfValidate(strOperationCode) == false)
            {
                throw new CIHDDBInvalidParamExp("strOperationCode");
            }
            // The rownum<=1 condition asks for at most one matching row.
            string strSQL = string.Format("select {0} from {1} where {2}='{3}' and rownum<=1",
                "table.OperationScale", "OperationDict table", "table.OperationCode", EscapeLiteral(strOperationCode));
            try
            {
                numResult = classDictDAO.GetOpScaleByOpCode(strSQL,ref strOperationScale);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return numResult;
        }

        public int GetOperationScaleByName(string strOperationName, ref string strOperationScale)
        {
            int numResult = 0;
            if (classDictValidate.NullValueOfValidate(strOperationName) == false)
            {
                throw new CIHDDBInvalidParamExp("strOperationName");
            }
            // Unlike the code lookup, no row limit is added here.
            string strSQL = string.Format("select {0} from {1}  where {2}='{3}'",
                "table.OperationScale", "OperationDict table", "table.OperationName", EscapeLiteral(strOperationName));
            try
            {
                numResult = classDictDAO.GetOperationScaleByName(strSQL, ref strOperationScale);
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
