/*
 * Runs a caller-supplied HQL query through the session inherited from BaseDAO and copies each
 * OperationResultStatusDict row into an IHDOperationResultStatus in the caller's list. The status
 * code column goes through DataTransactionMethod.GetCharValue and then GetEnumValue to become an
 * IHDEnumOperationResultStatus. Name, input code and serial number are copied through the same
 * converter helpers. The list is cleared before filling.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 手术切口愈合等级字典表数据处理类
    /// </summary>
    public class OperationResultStatusDictDAO : BaseDAO, IOperationResultStatusDict<OperationResultStatusDict>
    {
        public OperationResultStatusDictDAO(NHibernate.ISession session)
            : base(session) { }

        /// <summary>
        /// Returns how many items the list holds after loading. When the query result is null it
        /// returns 0, and the list is left empty.
        /// </summary>
        public int Load(string strHql, ref IHDOperationResultStatusList clsListOperationResultStatus)
        {
            int nResult = 0;
            IList lstCat = session.CreateQuery(strHql).List();
            clsListOperationResultStatus.Clear();
            if (lstCat == null)
            {
                return nResult;
            }

            //IList数据转换成OperationResultStatusDict列表数据
            IHDOperationResultStatus clsOperationResultStatus;
            // The foreach casts each element, so the query must return whole
            // OperationResultStatusDict entities.
            foreach (OperationResultStatusDict dict in lstCat)
            {
                clsOperationResultStatus = new IHDOperationResultStatus();
                clsOperationResultStatus.eOperationSResultStatus = DataTransactionMethod.GetEnumValue<IHDEnumOperationResultStatus>(DataTransactionMethod.GetCharValue(dict.OperationResultStatusCode));
                clsOperationResultStatus.nSerialNo = DataTransactionMethod.GetIntValue(dict.SerialNo);
                clsOperationResultStatus.strInputCode = DataTransactionMethod.GetStrValue(dict.InputCode);
                clsOperationResultStatus.strOperationResultStatusName = DataTransactionMethod.GetStrValue(dict.OperationResultStatusName);
                clsListOperationResultStatus.Add(clsOperationResultStatus);
            }
            nResult = clsListOperationResultStatus.Count;
            return nResult;
        }
    }
}
