/*
 * Runs an HQL query through the NHibernate session and turns each projected row into an
 * IHDBloodType added to the caller's list. The query must select serial number, code and name in
 * that order, because columns are read by position. The method returns the number of entries in
 * the list after filling.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class BloodTypeDictDAO : BaseDAO, IBloodTypeDict<ModelMapping.BloodTypeDict>
    {
        public BloodTypeDictDAO(NHibernate.ISession session)
            : base(session)
        {
        }
        public int Load(string strHql, ref IHDBloodTypeList clsListBloodType)
        {
            int nRet = 0;

            System.Collections.IList list = session
                .CreateQuery(strHql)
                .List();
            // The list is cleared before the null check, so a null query result leaves the caller
            // with an empty list and a return of 0.
            clsListBloodType.Clear();
            if (list == null) return nRet;
            IHDBloodType clsBloodType;
            foreach (System.Collections.IList item in list)
            {
                clsBloodType = new IHDBloodType();
                clsBloodType.nSerialNo = DataTransactionMethod.GetIntValue(item[0]);
                clsBloodType.strBloodTypeCode = DataTransactionMethod.GetStrValue(item[1]);
                clsBloodType.strBloodTypeName = DataTransactionMethod.GetStrValue(item[2]);
                
                clsListBloodType.Add(clsBloodType);

            }
            nRet = clsListBloodType.Count;
            return nRet;
        }
        
    }
}
