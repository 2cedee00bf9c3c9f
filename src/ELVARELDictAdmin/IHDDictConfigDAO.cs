/*
 * Reads data dictionary configuration and dictionary items through the NHibernate session given to
 * the constructor. Load fills one dictionary's field names, lengths and filter from an HQL query.
 * GetDictInfoByTableName runs a native SQL statement and appends that dictionary's items to the
 * same configuration object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;
using Iesi.Collections;
using Iesi.Collections.Generic;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 数据字典配置表DAO类
    /// </summary>
    public class IHDDictConfigDAO :BaseDAO, IIHDDictConfig<OuterCodingConfig>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public IHDDictConfigDAO(ISession session) : base(session) { }
        #region 数据字典配置表DAO方法组

        /// <summary>
        /// 根据条件得到数据字典配置表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsDictConfig"></param>
        public int Load(string strHql, ref IHDCodeConfig clsDictConfig)
        {
            int iCount = 0;

            // Each result row is read as a list of eight columns in a fixed order: outer code
            // length, standard code length, text length, data filter, table name, outer code
            // field, standard code field and text field.
            IList ilistDictConfig = session.CreateQuery(strHql).List();

            if (ilistDictConfig==null)
                return iCount;

            // Every row overwrites the same fields, so when the query gives several rows the last
            // one wins. The count is 1 for one or more rows and 0 for none.
            foreach (IList temp in ilistDictConfig)
            {
                clsDictConfig.nOuterCodeLength = DataTransactionMethod.GetIntValue(temp[0]);
                clsDictConfig.nStdCodeLength = DataTransactionMethod.GetIntValue(temp[1]);
                clsDictConfig.nTextLength = DataTransactionMethod.GetIntValue(temp[2]);
                clsDictConfig.strDataFilter = DataTransactionMethod.GetStrValue(temp[3]);
                clsDictConfig.strDictTableName = DataTransactionMethod.GetStrValue(temp[4]);
                clsDictConfig.strOutCodeField = DataTransactionMethod.GetStrValue(temp[5]);
                clsDictConfig.strSTDCodeField = DataTransactionMethod.GetStrValue(temp[6]);
                clsDictConfig.strTextField =DataTransactionMethod.GetStrValue(temp[7]);
                iCount = 1;
            }

            return iCount;
        }

        /// <summary>
        /// 根据数据字典表名获取字典信息
        /// </summary>
        /// <param name="strSql">数据字典查询语句</param>
        /// <param name="clsDictConfig">数据字典配置，项目信息加入其列表</param>
        /// <returns>1 处理成功</returns>
        public int GetDictInfoByTableName(string strSql, ref IHDCodeConfig clsDictConfig)
        {
            int bOK = 0;
            // Each row must have three columns, in this order: input code, item code, item name.
            IList ilistDictInfo = ((IQuery)session.CreateSQLQuery(strSql)).List();
            if (ilistDictInfo == null)
                return bOK;

            foreach (IList temp in ilistDictInfo)
            {
                IHDItemInfo clsItemInfo = new IHDItemInfo();
                clsItemInfo.strInputCode = DataTransactionMethod.GetStrValue(temp[0]);
                clsItemInfo.strItemCode = DataTransactionMethod.GetStrValue(temp[1]);
                clsItemInfo.strItemName = DataTransactionMethod.GetStrValue(temp[2]);
                // A row is kept only when all three values are non-null and non-empty.
                if (clsItemInfo.strInputCode != null && clsItemInfo.strInputCode != string.Empty && clsItemInfo.strItemCode != null && clsItemInfo.strItemCode != string.Empty && clsItemInfo.strItemName != null && clsItemInfo.strItemName != string.Empty)
                {
                    // NUL and 0x1A characters are removed from the name before the item is added.
                    clsItemInfo.strItemName = clsItemInfo.strItemName.Replace("\0", "");
                    clsItemInfo.strItemName = clsItemInfo.strItemName.Replace("\x1a", "");
                    // Items are appended without clearing the list, so calling twice adds the rows
                    // twice.
                    clsDictConfig.clsListItemInfo.Add(clsItemInfo);
                }
            }
            // The result is 1 whenever the query returns a list, even an empty one or one whose
            // rows were all skipped.
            bOK = 1;
            return bOK;
        }
        #endregion
    }
}
