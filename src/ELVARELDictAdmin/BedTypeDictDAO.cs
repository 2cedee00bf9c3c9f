/*
 * Runs an HQL query for bed-type dictionary entities and copies each row into the caller's
 * IHDBedType list. The code, serial number, name and input code are converted through
 * DataTransactionMethod. The list passed by ref is cleared first, so afterwards it holds only this
 * query's rows. The returned count equals the list size after filling.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：床头患者标识字典数据感知类
    /// </summary>
    public class BedTypeDictDAO : BaseDAO, IBedTypeDict<BedTypeDict>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">会话</param>
        public BedTypeDictDAO(ISession session)
            : base(session)
        {
        }

        #region IBedTypeDict<BedTypeDict> 成员
        /// <summary>
        /// 查询床头患者标识列表。
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsListBedType">输出参数，床头患者标识列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref IHDBedTypeList clsListBedType)
        {
            //影响的行数
            int nSuccess = 0;
            //执行HQL
            IList iltQuery = base.session.CreateQuery(strHql).List();
            //清空集合
            clsListBedType.Clear();
            //如果结果集为NULL，返回
            if (iltQuery == null)
            {
                // With no result list, 0 is returned and the list stays cleared.
                return nSuccess;
            }
            //在结果集添加数据
            foreach (BedTypeDict row in iltQuery)
            {
                // Each result item is cast to BedTypeDict, so the HQL must select whole entities;
                // a column projection would not pass this cast.
                IHDBedType clsBedType = new IHDBedType();
                // The code is read as a character and then mapped to its IHDEnumBedType value.
                clsBedType.eBedType = DataTransactionMethod.GetEnumValue<IHDEnumBedType>(DataTransactionMethod.GetCharValue(row.BedTypeCode));//标识编码
                clsBedType.nSerialNo = DataTransactionMethod.GetIntValue(row.SerialNo);//序号
                clsBedType.strBedTypeName = DataTransactionMethod.GetStrValue(row.BedTypeName);//标识名称
                clsBedType.strInputCode = DataTransactionMethod.GetStrValue(row.InputCode);//输入码
                clsListBedType.Add(clsBedType);
            }
            //影响行数
            nSuccess = clsListBedType.Count;
            // The count is taken from the list itself, so it equals the number of rows just added.
            return nSuccess;
        }
        #endregion
    }
}
