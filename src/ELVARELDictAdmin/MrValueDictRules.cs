/*
 * Loads the whole medical-record value dictionary. After construction with its DAO and a
 * SetValidate call, GetMRValueList rejects a null target list and selects serial number, code,
 * name and input code from every MrValueDict row with no filter. The DAO then fills the list; DAO
 * errors are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 病历数据类型业务类
    /// </summary>
    public class MrValueDictRules : CIHDDBBase, IValidatenable<MrValueDictValidate>
    {
        private MrValueDictDAO classDictDAO;
        private MrValueDictValidate classDictValidate;

        public MrValueDictRules(MrValueDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        /// <summary>
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(MrValueDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        #region 加载
        public int GetMRValueList(ref IHDMRValueList clsListMRValue)
        {
            int nReturn = 0;

            if (!classDictValidate.NullValueOfValidate(clsListMRValue))
            {
                throw new CIHDDBInvalidParamExp("clsListMRValue");
            }

            // With the placeholders filled, this reads: select table.SerialNo, table.MrValueCode,
            // table.MrValueName, table.InputCode from MrValueDict table.
            string strHql = "select {0},{1},{2},{3} from {4}";

            strHql = string.Format(strHql, "table.SerialNo", "table.MrValueCode", "table.MrValueName", "table.InputCode", "MrValueDict table");

            try
            {
                // Because the query selects columns rather than entities, the DAO receives rows of
                // values, not MrValueDict objects.
                nReturn = classDictDAO.Load(strHql, ref clsListMRValue);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }
        #endregion
    }
}
