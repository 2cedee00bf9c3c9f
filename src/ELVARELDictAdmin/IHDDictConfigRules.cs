/*
 * Builds queries for the auxiliary-code conversion configuration and hands them to
 * IHDDictConfigDAO, which fills the caller's IHDCodeConfig. SetValidate must run before either
 * lookup, since both methods call the stored validator and it starts out null. GetCodeConfig
 * selects the config for one outer coding index, including the dictionary table name and its
 * outer-code, standard-code, text and filter fields; GetDictInfoByTableName builds its query from
 * exactly those fields of the config object. Any failure inside a DAO call is logged through
 * CIHDDBBase.AddLog and rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDDictConfigRules : CIHDDBBase, IValidatenable<IHDDictConfigValidate>
    {
        IHDDictConfigDAO classDictDAO;
        IHDDictConfigValidate classDictValidate;

        public IHDDictConfigRules(IHDDictConfigDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        #region 实现接口IValidatenable的方法
        public void SetValidate(IHDDictConfigValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion
        /// <summary>
        /// 取得辅助码变换配置
        /// </summary>
        /// <param name="eOuterCodingIndex"></param>
        /// <param name="clsDictConfig"></param>
        /// <returns></returns>
        public int GetCodeConfig(IHDEnumOuterCodingIndex eOuterCodingIndex, ref IHDCodeConfig clsDictConfig)
        {
            int nRetVal = 0;
            // Throws when the validator's null check returns false for the config object.
            if (! classDictValidate.NullValueOfValidate(clsDictConfig))
            {
                throw new CIHDDBInvalidParamExp("clsDictConfig");
            }

            //格式化SQL
            string strSql = string.Format("select {0},{1},{2},{3},{4},{5},{6},{7} from {8},{9} where {10}={11} and {12}={13} and {14}= {15}", 
                "t1.OuterCodeLength",
                "t1.StdCodeLength",
                "t1.TextLength",
                "t1.DataFilter",
                "t1.DictTableName",
                "t1.OuterCodeField",
                "t1.StdCodeField",
                "t1.TextField",
                "OuterCodingConfig t1",
                "OuterCodingConfigIndex t2",
                "t1.Id.Topic",
                "t2.Topic",
                "t1.Id.CodingSchm",
                "t2.CodingSchm",
                "t2.OuterCodingIndex",
                (int)eOuterCodingIndex);

            try
            {
                // The query joins OuterCodingConfig to OuterCodingConfigIndex on both Topic and
                // CodingSchm and embeds the enum as its integer, so a member whose value is 2
                // gives the condition t2.OuterCodingIndex= 2.
                nRetVal = classDictDAO.Load(strSql, ref clsDictConfig);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRetVal;
        }

        /// <summary>
        /// 取得具有辅助码配置的字典信息
        /// </summary>
        /// <param name="clsDictConfig"></param>
        /// <returns></returns>
        public int GetDictInfoByTableName(ref IHDCodeConfig clsDictConfig)
        {
            int nRetVal = 0;
            if (!classDictValidate.NullValueOfValidate(clsDictConfig))
            {
                throw new CIHDDBInvalidParamExp("clsDictConfig");
            }

            // The where 1=1 lets each optional condition below be appended with a leading and;
            // with fields A, B, C, table T, filter X='1' and an empty EXCLUDE_INPUTCODE the text
            // becomes select A,B,C from T where 1=1 and X='1' order by A.
            string strSql = string.Format("select {0},{1},{2} from {3} where 1=1",
                clsDictConfig.strOutCodeField,
                clsDictConfig.strSTDCodeField,
                clsDictConfig.strTextField,
                clsDictConfig.strDictTableName);

            if (clsDictConfig.strDataFilter != null && clsDictConfig.strDataFilter != string.Empty)
                strSql += " and " + clsDictConfig.strDataFilter;

            // EXCLUDE_INPUTCODE is used as a LIKE pattern, so rows whose input_code matches it are
            // dropped; nothing is added when it is null or empty.
            if (!string.IsNullOrEmpty(EXCLUDE_INPUTCODE))
                strSql += " and input_code not like '" + EXCLUDE_INPUTCODE + "'";

            if (clsDictConfig.strOutCodeField != null && clsDictConfig.strOutCodeField != string.Empty)
                strSql += " order by " + clsDictConfig.strOutCodeField;

            try
            {
                nRetVal = classDictDAO.GetDictInfoByTableName(strSql, ref clsDictConfig);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRetVal;
        }
    }
}
