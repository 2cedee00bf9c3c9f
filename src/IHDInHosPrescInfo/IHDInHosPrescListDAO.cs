/*
 * Turns the flat rows of a native SQL query into a list of prescriptions, each holding its drug
 * items. Rows are grouped by the prescription number in column 6, and only neighbouring rows are
 * grouped, so the query should sort rows by that number. Columns 0–13 and 27 fill the prescription
 * header and columns 14–26 fill one item. The caller's list is cleared and refilled in place, and
 * the number of prescriptions built is returned.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDInHosPrescInfo
{
    public class IHDInHosPrescListDAO : BaseDAO, IIHDInHosPrescListDAO<IHDInHosPrescList>
    {
        public IHDInHosPrescListDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>
        /// 根据住院号取得 医嘱(基本信息+项目明细)
        /// </summary>
        /// <param name="strHQL"></param>
        /// <param name="clsListInHosPresc"></param>
        /// <returns></returns>
        public int SearchInpPresc(string strHQL, ref IHDInHosPrescList clsListInHosPresc)
        {
            // The string runs as native SQL, so each row comes back as an untyped list of column
            // values that is read by position below.
            IList list = session.CreateSQLQuery(strHQL).List();
            int iRet = 0;
            // The caller must pass a list object (it is passed by ref). Any earlier content is
            // dropped, so the list holds only this query's result.
            clsListInHosPresc.Clear();
            string strPrescNoLast = null;
            // Index of the prescription most recently added to the list. Rows that continue the
            // same prescription append their item there.
            int iLastPresc = -1;//默认为空
           
            if (list != null)
            {
                string strPrescNo;
                foreach (IList clsPresc in list)
                {
                    // Rows are compared with the previous row only. For prescription numbers A, A,
                    // B, C, A the list gets four entries, and the last A becomes a new entry
                    // instead of joining the first.
                    strPrescNo = DataTransactionMethod.GetStrValue(clsPresc[6]);
                    if (strPrescNoLast == strPrescNo)
                    {
                        // A continuation row adds only its item fields. Its header columns are not
                        // read again.
                        IHDInHosPrescItem i = new IHDInHosPrescItem();
                        i.dDosage = DataTransactionMethod.GetDoubleValue(clsPresc[16]);
                        i.nItemNo = DataTransactionMethod.GetIntValue(clsPresc[25]);
                        i.dQuantity = DataTransactionMethod.GetDoubleValue(clsPresc[24]);
                        i.strAdministration = DataTransactionMethod.GetStrValue(clsPresc[14]);
                        i.strDosageUnits = DataTransactionMethod.GetStrValue(clsPresc[15]);
                        i.strDrugCode = DataTransactionMethod.GetStrValue(clsPresc[17]);
                        i.strDrugNmae = DataTransactionMethod.GetStrValue(clsPresc[18]);
                        i.strDrugSpec = DataTransactionMethod.GetStrValue(clsPresc[19]);
                        i.strFirmId = DataTransactionMethod.GetStrValue(clsPresc[20]);
                        i.strFrequency = DataTransactionMethod.GetStrValue(clsPresc[21]);
                        i.strPackageSpec = DataTransactionMethod.GetStrValue(clsPresc[22]);
                        i.strPackageUnits = DataTransactionMethod.GetStrValue(clsPresc[23]);
                        i.strPrescNo = DataTransactionMethod.GetStrValue(clsPresc[26]);
                        // With the rows A, A, B, iLastPresc moves from -1 to 0 on the first row,
                        // adds the second row's item to entry 0, then moves to 1 for B.
                        clsListInHosPresc[iLastPresc].clsListPrescItem.Add(i);
                    }
                    else
                    {
                        // The first row of a new prescription number fills the header and also
                        // gives the first item.
                        IHDInHosPresc clsInHosPresc = new IHDInHosPresc();
                        IHDInHosPrescItem i = new IHDInHosPrescItem();

                        clsInHosPresc.dtPrescDate = DataTransactionMethod.GetDateTimeValue(clsPresc[5]);
                        clsInHosPresc.nPrescSource = DataTransactionMethod.GetIntValue(clsPresc[7]);
                        clsInHosPresc.nPrescType = DataTransactionMethod.GetIntValue(clsPresc[8]);
                        clsInHosPresc.nRepetition = DataTransactionMethod.GetIntValue(clsPresc[11]);
                        clsInHosPresc.nVisitId = DataTransactionMethod.GetIntValue(clsPresc[13]);
                        clsInHosPresc.strDispensary = DataTransactionMethod.GetStrValue(clsPresc[0]);
                        clsInHosPresc.strExecuteStatus = DataTransactionMethod.GetStrValue(clsPresc[12]);
                        clsInHosPresc.strMemo = DataTransactionMethod.GetStrValue(clsPresc[1]);
                        clsInHosPresc.strOrderNo = DataTransactionMethod.GetStrValue(clsPresc[2]);
                        clsInHosPresc.strPatientId = DataTransactionMethod.GetStrValue(clsPresc[3]);
                        clsInHosPresc.strPrescAttr = DataTransactionMethod.GetStrValue(clsPresc[4]);
                        clsInHosPresc.strPrescNo = DataTransactionMethod.GetStrValue(clsPresc[6]);
                        clsInHosPresc.strPrescRibedByDept = DataTransactionMethod.GetStrValue(clsPresc[9]);
                        clsInHosPresc.strPrescRibedByDoct = DataTransactionMethod.GetStrValue(clsPresc[10]);

                        i.dDosage = DataTransactionMethod.GetDoubleValue(clsPresc[16]);
                        i.nItemNo = DataTransactionMethod.GetIntValue(clsPresc[25]);
                        i.dQuantity = DataTransactionMethod.GetDoubleValue(clsPresc[24]);
                        i.strAdministration = DataTransactionMethod.GetStrValue(clsPresc[14]);
                        i.strDosageUnits = DataTransactionMethod.GetStrValue(clsPresc[15]);
                        i.strDrugCode = DataTransactionMethod.GetStrValue(clsPresc[17]);
                        i.strDrugNmae = DataTransactionMethod.GetStrValue(clsPresc[18]);
                        i.strDrugSpec = DataTransactionMethod.GetStrValue(clsPresc[19]);
                        i.strFirmId = DataTransactionMethod.GetStrValue(clsPresc[20]);
                        i.strFrequency = DataTransactionMethod.GetStrValue(clsPresc[21]);
                        i.strPackageSpec = DataTransactionMethod.GetStrValue(clsPresc[22]);
                        i.strPackageUnits = DataTransactionMethod.GetStrValue(clsPresc[23]);
                        i.strPrescNo = DataTransactionMethod.GetStrValue(clsPresc[26]);
                        // The dispensary name is read only from the first row of each group.
                        clsInHosPresc.strDispensaryName = DataTransactionMethod.GetStrValue(clsPresc[27]);
                        clsInHosPresc.clsListPrescItem.Add(i);
                        clsListInHosPresc.Add(clsInHosPresc);
                        // Kept equal to the index of the entry just added, so continuation rows
                        // find it without searching.
                        ++iLastPresc;
                    }
                    // Updated after both branches, so the next row is compared with this one.
                    strPrescNoLast = strPrescNo;
                }
                // Counts prescriptions, not rows: three rows for A, A, B give 2. A null query
                // result leaves 0.
                iRet = clsListInHosPresc.Count;
            }
            return iRet;
        }

    }
}
