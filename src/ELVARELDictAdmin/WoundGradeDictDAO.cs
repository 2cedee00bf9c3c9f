/*
 * Runs a caller-supplied HQL query and turns each multi-column result row into a wound grade entry
 * in the caller's list. It returns the list's count afterwards.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    public class WoundGradeDictDAO : BaseDAO , IWoundGradeDict< ModelMapping.WoundGradeDict >
    {
        public WoundGradeDictDAO(ISession session)
            :base(session)
        { }

        public int Load(string strHql,ref IHDWoundGradeList clsListWoundGrade)
        {
            int num = 0;
   
            System.Collections.IList iter = session.CreateQuery(strHql).List();
            // The list is emptied first, so a null result leaves it empty.
            clsListWoundGrade.Clear();
            if (iter == null)
                return num;

            IHDWoundGrade clsWoundGrade;
            // Rows are read by position (serial number, grade code, grade name, input code), so
            // the query must select those four columns in this order.
            foreach (System.Collections.IList row in iter)
            {
                clsWoundGrade = new IHDWoundGrade();
                clsWoundGrade.nSerialNO = DataTransactionMethod.GetIntValue(row[0]);
                clsWoundGrade.chWoundGradeCode = DataTransactionMethod.GetCharValue(row[1]);
                clsWoundGrade.strWoundGradeName = DataTransactionMethod.GetStrValue(row[2]);
                clsWoundGrade.strInputCode = DataTransactionMethod.GetStrValue(row[3]);

                clsListWoundGrade.Add(clsWoundGrade);
            }
            num = clsListWoundGrade.Count;
            return num;
        }
    }
}
