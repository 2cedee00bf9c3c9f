/*
 * Runs a caller-supplied HQL query over the clinic item name dictionary and converts every
 * returned entity into the data model's clinic item list. The LANNEVEL names are aliases of the
 * IHD model types, so the list built here is an IHD list.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;
using LANNEVELClinicItemList = EMRS.DataModel.IHDClinicItemList;
using LANNEVELClinicItem = EMRS.DataModel.IHDClinicItem;
using LANNEVELEnumClinicItemClass = EMRS.DataModel.IHDEnumClinicItemClass;
using LANNEVELEnumStdIndicator = EMRS.DataModel.IHDEnumStdIndicator;

namespace DataDeal.LANNEVELConfigAdmin
{
    /// <summary>
    /// 类名：ClinicItemNameDictDAO
    /// 功能说明：检查/检验字典DAO操作类
    /// </summary>
    public class ClinicItemNameDictDAO : BaseDAO
    {
        #region 构造方法
        public ClinicItemNameDictDAO(ISession session)
            : base(session)
        {
        }
        #endregion

        public int Load(string strHql, ref LANNEVELClinicItemList clsListClinicItem)
        {
            int nRet = 0;

            IQuery query = session.CreateQuery(strHql);
            IList<ClinicItemNameDict> list = query.List<ClinicItemNameDict>();
            // The output list is always replaced, so an empty result leaves an empty list and a
            // return of 0 rather than the caller's old list.
            clsListClinicItem = new LANNEVELClinicItemList();

            foreach (ClinicItemNameDict clsItem in list)
            {
                LANNEVELClinicItem clsTmpItem = new LANNEVELClinicItem();
                // Item class goes through GetCharValue and the standard indicator through
                // GetIntValue before each becomes its enum value.
                clsTmpItem.eClinicItemClass = DataTransactionMethod.GetEnumValue<LANNEVELEnumClinicItemClass>(DataTransactionMethod.GetCharValue(clsItem.Id.ItemClass));
                clsTmpItem.eStdIndicator = DataTransactionMethod.GetEnumValue<LANNEVELEnumStdIndicator>(DataTransactionMethod.GetIntValue(clsItem.StdIndicator));
                clsTmpItem.strInputCode = clsItem.InputCode;
                clsTmpItem.strItemCode = clsItem.ItemCode;
                clsTmpItem.strItemName = clsItem.Id.ItemName;
                clsListClinicItem.Add(clsTmpItem);
            }

            nRet = clsListClinicItem.Count;
            return nRet;
        }
    }
}
