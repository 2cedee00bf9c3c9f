/*
 * Loads patient status change entries. An HQL query returns mapped PatientStatusChgDict entities,
 * each is converted into an IHDPatStatusChg and appended to the caller's cleared list, and the
 * number added is returned.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class PatientStatusChgDictDAO : BaseDAO, IPatientStatusChgDict<PatientStatusChgDict>
    {
        public PatientStatusChgDictDAO(ISession session)
            : base(session)
        {
        }
        #region IPatStatusChgList 成员

        public int Load(string strHql, ref IHDPatStatusChgList clsListPatStatusChg)
        {
            int nResult = 0;
            IList list = session.CreateQuery(strHql).List();
            //获取病人类别表的信息列表
            clsListPatStatusChg.Clear();
            if (list == null)
                return nResult;
            IHDPatStatusChg PatStatusChgDict;
            // Unlike the positional readers, this loop expects whole entities, so the query must
            // select the entity itself rather than a list of columns.
            foreach (PatientStatusChgDict PatStatusChgDictOfDAO in list)
            {
                PatStatusChgDict = new IHDPatStatusChg();
                // The stored code is read as one char and mapped onto the status change enum.
                PatStatusChgDict.ePatStatusChgCode = DataTransactionMethod.GetEnumValue<IHDEnumPatStatusChg>(DataTransactionMethod.GetCharValue(PatStatusChgDictOfDAO.PatientStatusChgCode));
                PatStatusChgDict.nSerialNo = DataTransactionMethod.GetIntValue(PatStatusChgDictOfDAO.SerialNo);
                PatStatusChgDict.strPatStatusChgName = DataTransactionMethod.GetStrValue(PatStatusChgDictOfDAO.PatientStatusChgName);
                PatStatusChgDict.strInputCode = DataTransactionMethod.GetStrValue(PatStatusChgDictOfDAO.InputCode);
                clsListPatStatusChg.Add(PatStatusChgDict);
            }
            nResult = clsListPatStatusChg.Count;
            return nResult;
        }

        #endregion
    }
}
