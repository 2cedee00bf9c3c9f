/*
 * Fills an identity list from an HQL query whose rows are whole IdentityDict entities, converting
 * each mapped field into the IHDIdentity form. The caller's list is cleared only after the query
 * has run, then refilled with one entry per row. The value returned is the list's final count.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// HIS_5.3.5
    /// 2014-04-15
    /// 职务字典表 实现
    /// </summary>
    public class IdentityDictDAO : BaseDAO, IIdentityDict<ModelMapping.IdentityDict>
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="session"></param>
        public IdentityDictDAO(ISession session)
            : base(session)
        {

        }

        #region Load(string strHql, ref IHDIdentityList clsListIdentity)
        /// <summary>
        /// 职务字典表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListIdentity"></param>
        /// <returns></returns>
        public int Load(string strHql, ref IHDIdentityList clsListIdentity)
        {
            int nCount = 0;

            IList list = session.CreateQuery(strHql).List();
            // The list is not null-checked, so callers must pass an existing list.
            clsListIdentity.Clear();
            if (list == null)
                return nCount;
            // Each row is cast to IdentityDict, so the HQL must select the entity itself; a column
            // projection would fail this cast.
            foreach (ModelMapping.IdentityDict o in list)
            {
                IHDIdentity Identity = new IHDIdentity();
                Identity.chIdentityCode = DataTransactionMethod.GetCharValue(o.IdentityCode);
                // Both indicators are converted to an int, then to their enum, and stored as
                // nullable values.
                Identity.eMilitaryIndicator = (IHDEnumMilitaryIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumMilitaryIndicator>(DataTransactionMethod.GetIntValue(o.MilitaryIndicator));
                Identity.ePriorityIndicator = (IHDEnumPriorityIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumPriorityIndicator>(DataTransactionMethod.GetIntValue(o.PriorityIndicator));
                Identity.nSerialNo = DataTransactionMethod.GetIntValue(o.SerialNo);
                Identity.strIdentityName = DataTransactionMethod.GetStrValue(o.IdentityName);
                Identity.strInputCode = DataTransactionMethod.GetStrValue(o.InputCode);
                clsListIdentity.Add(Identity);
            }
            nCount = clsListIdentity.Count;
            return nCount;
        }
        #endregion
    }
}
