/*
 * Converts the OperationScaleDict entities returned by caller HQL into IHDOperationScale values,
 * mapping the stored scale code to an enum member.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Linq;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.ELVARELDictAdmin
{
    public class OperationScaleDictDAO : BaseDAO, IOperationScaleDict<OperationScaleDict>
    {
        public OperationScaleDictDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref IHDOperationScaleList clsListOperationScale)
        {
            int nRet = 0;
            // The query must return whole OperationScaleDict entities, because the loop casts each
            // row to that type. The list is cleared first, and the method returns the number
            // added.
            IList ilist = session.CreateQuery(strHql).List();
            clsListOperationScale.Clear();
            if (ilist == null) return nRet;
            IHDOperationScale cls;
            foreach (OperationScaleDict query in ilist)
            {
                cls = new IHDOperationScale();
                // The code is first reduced to a char by GetCharValue. GetEnumValue then turns
                // that char into an IHDEnumOperationScale member.
                cls.eOperationScale = DataTransactionMethod.
                    GetEnumValue<IHDEnumOperationScale>(DataTransactionMethod.
                    GetCharValue(query.OperationScaleCode));
                cls.nSerialNo = DataTransactionMethod.GetIntValue(query.SerialNo);
                cls.strInputCode = DataTransactionMethod.GetStrValue(query.InputCode);
                cls.strOperationScaleName = DataTransactionMethod.
                    GetStrValue(query.OperationScaleName);
                clsListOperationScale.Add(cls);
            }
            nRet = clsListOperationScale.Count;
            return nRet;
        }
    }
}
