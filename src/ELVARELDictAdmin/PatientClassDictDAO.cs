/*
 * Turns the PatientClassDict entities from an HQL query into IHDPatClass items in the caller's
 * list and returns how many items the list holds.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 病人类别DAO类
    /// </summary>
    public class PatientClassDictDAO : BaseDAO, IPatientClassDict<ModelMapping.PatientClassDict>
    {
        public PatientClassDictDAO(ISession session) : base(session) { }
        #region 病人类别DAO方法组
        #region IPatientClassDictDAO 成员

        /// <summary>
        /// 获取病人类别列表
        /// </summary>
        /// <param name="clsListPatClass"></param>
        public int Load(string strHql, ref IHDPatClassList clsListPatClass)
        {
            int iCount = 0;
            // The query must select whole PatientClassDict entities, since the results are read as
            // that type.
            IList<ModelMapping.PatientClassDict> ilistPatClass = session.CreateQuery(strHql).List<ModelMapping.PatientClassDict>();
            // The list is cleared before the null check, so a null result leaves it empty and
            // returns 0.
            clsListPatClass.Clear();
            if (ilistPatClass == null)
                return iCount;

            foreach (ModelMapping.PatientClassDict temp in ilistPatClass)
            {
                IHDPatClass clsPatClass = new IHDPatClass();
                // The class code is reduced to a char, the serial number to an int, and the input
                // code and name to strings.
                clsPatClass.chPatClass = DataTransactionMethod.GetCharValue(temp.PatientClassCode);
                clsPatClass.nSerialNo = DataTransactionMethod.GetIntValue(temp.SerialNo);
                clsPatClass.strInputCode = DataTransactionMethod.GetStrValue(temp.InputCode);
                clsPatClass.strPatClassName = DataTransactionMethod.GetStrValue(temp.PatientClassName);
                clsListPatClass.Add(clsPatClass);
            }
            iCount = clsListPatClass.Count;
            return iCount;
        }
        #endregion
        #endregion
    }
}
