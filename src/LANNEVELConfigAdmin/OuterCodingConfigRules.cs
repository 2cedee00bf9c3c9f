/*
 * Looks up the configured outer code length for a dictionary table name. SetValidate must be
 * called before GetLengthByDictName, or the validator call hits a null field.
 */
using System;
using EMRS.DataModel;
using NHibernate;
using DataDeal.IHDConfigAdmin;
namespace DataDeal.LANNEVELConfigAdmin
{
    public class OuterCodingConfigRules : CIHDDBBase, IValidatenable<OuterCodingConfigValidate>
    {
	    private OuterCodingConfigDAO clsDAO;
	    private OuterCodingConfigValidate clsValidate;
        public OuterCodingConfigRules(OuterCodingConfigDAO clsDAO)
	    {
		    this.clsDAO = clsDAO;
	    }
        public void SetValidate(OuterCodingConfigValidate validateClass)
	    {
		    clsValidate = validateClass;
	    }

        public int GetLengthByDictName(string strDictName, ref int nOuterCodeLength)
        {
            if (clsValidate.NullValueOfValidate(strDictName))
                throw new CIHDDBInvalidParamExp("strDictName");

            int nResult = 0;
            try
            {
                string strSelect = "select {0} from {1} where upper({2})=upper('{3}')";
                // Single quotes are doubled so the name stays one SQL literal, and upper() on both
                // sides makes the match case-insensitive.
                strSelect = LANNEVELFormatSQL.FormatSQL(strSelect, "T1.OuterCodeLength", "OuterCodingConfig T1", "T1.DictTableName", strDictName.Replace("'", "''"));

                nResult = clsDAO.Load(strSelect, ref nOuterCodeLength);
            }
            catch (Exception ex)
            {
                // DAO errors are logged and rethrown wrapped; the invalid-parameter exception is
                // thrown before the try and is not wrapped.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }
    }
}
