/*
 * Reads other-exam class entries from an HQL query that returns four columns per row. Each row is
 * copied by position into a new IHDOtherExamClassDict in the caller's cleared list, and the count
 * is returned.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;


namespace DataDeal.ELVARELDictAdmin
{
    public class OtherExamClassDictDAO : BaseDAO, IOtherExamClassDict<OtherExamClassDict>
    {
        public OtherExamClassDictDAO(ISession session)
            : base(session)
        {
        }
        #region IOtherClass 成员

        public int Load(string strHql, ref EMRS.DataModel.IHDOtherExamClassDictList clsListOtherExamClass)
        {
            int nResult = 0;
            IList list = session.CreateQuery(strHql).List();
            clsListOtherExamClass.Clear();
            if (list == null)
                return nResult;
            IHDOtherExamClassDict clsOtherExamClass;
            // Each row must be an object array, so the query needs a select of the four columns in
            // this order: class code, serial number, class name, input code.
            foreach (object[] objOtherExamClass in list)
            {
                clsOtherExamClass = new IHDOtherExamClassDict();
                clsOtherExamClass.chOtherClassCode = DataTransactionMethod.GetCharValue(objOtherExamClass[0]);
                clsOtherExamClass.nSerialNo = DataTransactionMethod.GetIntValue(objOtherExamClass[1]);
                clsOtherExamClass.strOtherClassName = DataTransactionMethod.GetStrValue(objOtherExamClass[2]);
                clsOtherExamClass.strInputCode = DataTransactionMethod.GetStrValue(objOtherExamClass[3]);
                clsListOtherExamClass.Add(clsOtherExamClass);
            }
            nResult = clsListOtherExamClass.Count;
            return nResult;
        }

        #endregion

    }
}
