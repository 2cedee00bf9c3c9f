/*
 * Runs an HQL query for bed approved type dictionary entities and copies each one into the
 * caller's IHDBedApprovedTypeList, returning the list's count afterwards. The list is cleared only
 * after the query has returned, so a failing query leaves it untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;

using DataDeal;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
	/// 床位标准类型字典信息
	/// </summary>
	public class BedApprovedTypeDictDAO : BaseDAO, IBedApprovedTypeDict<BedApprovedTypeDict>
    {
        public BedApprovedTypeDictDAO(ISession session)
            : base(session)
		{ }

        /// <summary>
        /// 实现接口方法。床位标准类型字典信息
        /// </summary>

        public Int32 Load(string strHql, ref IHDBedApprovedTypeList clsListBedApproveType)
        {
            Int32 nCount = 0;
            IList list = session.CreateQuery(strHql).List();
            
            // Cleared before the null check, so a null result still leaves the caller with an
            // empty list and a return of 0.
            clsListBedApproveType.Clear();

            if (null == list)
            {
                return nCount;
            }
            // The loop casts each result element to BedApprovedTypeDict, so the HQL must select
            // whole entities; a column projection would fail with InvalidCastException.
            IHDBedApprovedType type;
            //结果集推送到接收集合
            foreach (BedApprovedTypeDict record in list)
            {
                type = new IHDBedApprovedType();
                type.eBedApprovedType = (EMRS.DataModel.IHDEnumBedApprovedType?)DataTransactionMethod.GetEnumValue<IHDEnumBedApprovedType>(DataTransactionMethod.GetCharValue(record.BedApprovedTypeCode));
                type.nSerialNo = DataTransactionMethod.GetIntValue(record.SerialNo);
                type.strBedApprovedTypeName = DataTransactionMethod.GetStrValue(record.BedApprovedTypeName);
                type.strInputCode = DataTransactionMethod.GetStrValue(record.InputCode);
                clsListBedApproveType.Add(type);
            }

            nCount = clsListBedApproveType.Count;

            return nCount;
        }
    }
}
