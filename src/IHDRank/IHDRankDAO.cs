/*
 * Loads master records and their detail items from a flat SQL result in which each master's
 * columns repeat once per detail row, and regroups them into IHDDeliverRank objects with item
 * lists. Rows are grouped by the master serial number in column 14. A change of that value starts
 * a new master built from the master columns, while a value equal to the previous row's only adds
 * an item to the master added last. Grouping therefore needs the query to return all rows of one
 * master next to each other. A second method reads a single scalar from a query and returns it as
 * a long.
 */
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDRank
{
    /// <summary>
    /// 交班本数据存取操作类
    /// </summary>
    public class IHDRankDAO : BaseDAO
    {
        #region 构造器

        /// <summary>
        /// 交班本数据存取操作类构造函数
        /// </summary>
        /// <param name="session"></param>
        public IHDRankDAO(ISession session)
            : base(session)
        { }

        #endregion

        #region 公共方法

        /// <summary>
        /// 取得交班本信息
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListDeliverRank"></param>
        /// <returns></returns>
        public int GetDeliverRankInfo(string strHql, ref IHDDeliverRankList clsListDeliverRank)
        {
            // Each row is indexed by column position from 0 to 51, so the SELECT column order is a
            // fixed contract with the indices used below.
            int iRecordCount = 0;
            System.Collections.IList objRecordSet = session.CreateSQLQuery(strHql).List();

            // Returns 0 without touching the list, whereas the normal path returns the full list
            // count.
            if (objRecordSet == null)
            {
                return iRecordCount;
            }

            // The previous key starts at -1, so the first row normally opens a new master.
            long? llLastMasterSerialNo = -1;
            long? llMasterSerialNo = -1;
            // Index of the book being filled; it starts before the first book this call adds, after
            // any books already in the list.
            int iCount = clsListDeliverRank.Count - 1;
            IHDDeliverRankItems clsDeliverRankItem;
            IHDDeliverRank clsDeliverRank;
            // For example, with 2 masters already in the list and rows whose column 14 reads 7, 7,
            // 9: iCount starts at 1, the first 7 adds a master at index 2, the second 7 adds an
            // item to it, 9 adds a master at index 3, and 4 is returned.
            foreach(System.Collections.IList obj in objRecordSet)
            {
                // The keys are nullable longs, and == treats two nulls as equal, so consecutive
                // rows with a null key are merged into one master.
                llMasterSerialNo = DataTransactionMethod.GetLongValue(obj[14]);
                //根据主表的ID判断是新一行还是细表的结果集
                if (llLastMasterSerialNo == llMasterSerialNo)
                {
                    // Detail-only row: the item fields come from columns 23 to 38 and 40, the same
                    // mapping as the new-master branch uses, so both branches must be changed
                    // together.
                    clsDeliverRankItem = new IHDDeliverRankItems();
                    clsDeliverRankItem.dtVitalTime = DataTransactionMethod.GetDateTimeValue(obj[38]);
                    clsDeliverRankItem.lRelatedSerialNo = DataTransactionMethod.GetLongValue(obj[34]);
                    clsDeliverRankItem.nBedNo = DataTransactionMethod.GetIntValue(obj[24]);
                    clsDeliverRankItem.nItemNo = DataTransactionMethod.GetIntValue(obj[29]);
                    clsDeliverRankItem.nItemSubNo = DataTransactionMethod.GetIntValue(obj[30]);
                    clsDeliverRankItem.nTemperatureType = DataTransactionMethod.GetIntValue(obj[35]);
                    clsDeliverRankItem.dTemperatureValue = DataTransactionMethod.GetDoubleValue(obj[36]);
                    clsDeliverRankItem.nVisitID = DataTransactionMethod.GetIntValue(obj[37]);
                    clsDeliverRankItem.strBedLable = DataTransactionMethod.GetStrValue(obj[23]);
                    clsDeliverRankItem.strBreath = DataTransactionMethod.GetStrValue(obj[25]);
                    clsDeliverRankItem.strContent = DataTransactionMethod.GetStrValue(obj[26]);
                    clsDeliverRankItem.strDeliverRankCode = DataTransactionMethod.GetStrValue(obj[27]);
                    clsDeliverRankItem.strDeliverRankName = DataTransactionMethod.GetStrValue(obj[40]);
                    clsDeliverRankItem.strDiagnosis = DataTransactionMethod.GetStrValue(obj[28]);
                    clsDeliverRankItem.strName = DataTransactionMethod.GetStrValue(obj[31]);
                    clsDeliverRankItem.strPatientID = DataTransactionMethod.GetStrValue(obj[32]);
                    clsDeliverRankItem.strPulse = DataTransactionMethod.GetStrValue(obj[33]);

                    // iCount is the index of the master added most recently, which is the one this
                    // row belongs to.
                    clsListDeliverRank[iCount].clsListDeliverRankItem.Add(clsDeliverRankItem);
                }
                //主表的ID不一致，那么就增加新行
                else
                {
                    // New master: its fields come from columns 0 to 22 except 14, then 39 and 41
                    // to 51. The serial number reuses the value already read from column 14.
                    clsDeliverRank = new IHDDeliverRank();
                    clsDeliverRank.clsDeliverRankMaster.dtDeliverDate = DataTransactionMethod.GetDateTimeValue(obj[3]);
                    clsDeliverRank.clsDeliverRankMaster.dtFirstDeliverDate = DataTransactionMethod.GetDateTimeValue(obj[6]);
                    clsDeliverRank.clsDeliverRankMaster.dtSecondDeliverDate = DataTransactionMethod.GetDateTimeValue(obj[11]);
                    clsDeliverRank.clsDeliverRankMaster.dtThirdDeliverDate = DataTransactionMethod.GetDateTimeValue(obj[17]);
                    clsDeliverRank.clsDeliverRankMaster.lSerialNo = llMasterSerialNo;
                    clsDeliverRank.clsDeliverRankMaster.strAdmissionNum = DataTransactionMethod.GetStrValue(obj[0]);
                    clsDeliverRank.clsDeliverRankMaster.strCriticalCondNum = DataTransactionMethod.GetStrValue(obj[2]);
                    clsDeliverRank.clsDeliverRankMaster.strDiedNum = DataTransactionMethod.GetStrValue(obj[4]);
                    clsDeliverRank.clsDeliverRankMaster.strDischargeNum = DataTransactionMethod.GetStrValue(obj[5]);
                    clsDeliverRank.clsDeliverRankMaster.strFirstLevelNurseNum = DataTransactionMethod.GetStrValue(obj[7]);
                    clsDeliverRank.clsDeliverRankMaster.strOperationNum = DataTransactionMethod.GetStrValue(obj[9]);
                    clsDeliverRank.clsDeliverRankMaster.nSecondLevelNurseNum = DataTransactionMethod.GetIntValue(obj[12]);
                    clsDeliverRank.clsDeliverRankMaster.nSeriousCondNum = DataTransactionMethod.GetIntValue(obj[15]);
                    clsDeliverRank.clsDeliverRankMaster.nSignIndicator = DataTransactionMethod.GetIntValue(obj[16]);
                    clsDeliverRank.clsDeliverRankMaster.strTotalNum = DataTransactionMethod.GetStrValue(obj[19]);
                    clsDeliverRank.clsDeliverRankMaster.strTransferdFromNum = DataTransactionMethod.GetStrValue(obj[20]);
                    clsDeliverRank.clsDeliverRankMaster.strTransferdToNum = DataTransactionMethod.GetStrValue(obj[21]);
                    clsDeliverRank.clsDeliverRankMaster.strChargeNurse = DataTransactionMethod.GetStrValue(obj[1]);
                    clsDeliverRank.clsDeliverRankMaster.strFirstNurse = DataTransactionMethod.GetStrValue(obj[8]);
                    clsDeliverRank.clsDeliverRankMaster.strRankCode = DataTransactionMethod.GetStrValue(obj[10]);
                    clsDeliverRank.clsDeliverRankMaster.strRankDiscription = DataTransactionMethod.GetStrValue(obj[39]);
                    clsDeliverRank.clsDeliverRankMaster.strSecondNurse = DataTransactionMethod.GetStrValue(obj[13]);
                    clsDeliverRank.clsDeliverRankMaster.strThirdNurse = DataTransactionMethod.GetStrValue(obj[18]);
                    clsDeliverRank.clsDeliverRankMaster.strWardCode = DataTransactionMethod.GetStrValue(obj[22]);
                    clsDeliverRank.clsDeliverRankMaster.strChildbirthNum = DataTransactionMethod.GetStrValue(obj[41]);
                    clsDeliverRank.clsDeliverRankMaster.strOrderOperationNum = DataTransactionMethod.GetStrValue(obj[42]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialNurseNum = DataTransactionMethod.GetStrValue(obj[43]);
                    clsDeliverRank.clsDeliverRankMaster.strMilitaryNum = DataTransactionMethod.GetStrValue(obj[44]);
                    clsDeliverRank.clsDeliverRankMaster.strNowTotalNum = DataTransactionMethod.GetStrValue(obj[45]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialAccount1 = DataTransactionMethod.GetStrValue(obj[46]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialAccount2 = DataTransactionMethod.GetStrValue(obj[47]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialAccount3 = DataTransactionMethod.GetStrValue(obj[48]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialAccount4 = DataTransactionMethod.GetStrValue(obj[49]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialAccount5 = DataTransactionMethod.GetStrValue(obj[50]);
                    clsDeliverRank.clsDeliverRankMaster.strSpecialAccount6 = DataTransactionMethod.GetStrValue(obj[51]);

                    // The row that opens a master also carries that master's first item, so every
                    // master created here has at least one item.
                    clsDeliverRankItem = new IHDDeliverRankItems();
                    clsDeliverRankItem.dtVitalTime = DataTransactionMethod.GetDateTimeValue(obj[38]);
                    clsDeliverRankItem.lRelatedSerialNo = DataTransactionMethod.GetLongValue(obj[34]);
                    clsDeliverRankItem.nBedNo = DataTransactionMethod.GetIntValue(obj[24]);
                    clsDeliverRankItem.nItemNo = DataTransactionMethod.GetIntValue(obj[29]);
                    clsDeliverRankItem.nItemSubNo = DataTransactionMethod.GetIntValue(obj[30]);
                    clsDeliverRankItem.nTemperatureType = DataTransactionMethod.GetIntValue(obj[35]);
                    clsDeliverRankItem.dTemperatureValue = DataTransactionMethod.GetDoubleValue(obj[36]);
                    clsDeliverRankItem.nVisitID = DataTransactionMethod.GetIntValue(obj[37]);
                    clsDeliverRankItem.strBedLable = DataTransactionMethod.GetStrValue(obj[23]);
                    clsDeliverRankItem.strBreath = DataTransactionMethod.GetStrValue(obj[25]);
                    clsDeliverRankItem.strContent = DataTransactionMethod.GetStrValue(obj[26]);
                    clsDeliverRankItem.strDeliverRankCode = DataTransactionMethod.GetStrValue(obj[27]);
                    clsDeliverRankItem.strDeliverRankName = DataTransactionMethod.GetStrValue(obj[40]);
                    clsDeliverRankItem.strDiagnosis = DataTransactionMethod.GetStrValue(obj[28]);
                    clsDeliverRankItem.strName = DataTransactionMethod.GetStrValue(obj[31]);
                    clsDeliverRankItem.strPatientID = DataTransactionMethod.GetStrValue(obj[32]);
                    clsDeliverRankItem.strPulse = DataTransactionMethod.GetStrValue(obj[33]);

                    clsDeliverRank.clsListDeliverRankItem.Add(clsDeliverRankItem);
                    // The master is added before iCount is moved to it, which keeps iCount equal
                    // to the index of the last master for the detail rows that follow.
                    clsListDeliverRank.Add(clsDeliverRank);
                    iCount++;
                }

                // Storing this row's key is what lets the next row's comparison detect a change of
                // master.
                llLastMasterSerialNo = llMasterSerialNo;
            }

            // The count covers the whole list, including masters the caller had put in before the
            // call, not only those added now.
            iRecordCount = clsListDeliverRank.Count;
            return iRecordCount;
        }

        /// <summary>
        /// Runs a query expected to yield one value and converts it to long; UniqueResult expects
        /// at most one row, and a null result gives 0.
        /// </summary>
        public long FetchNewDeliverRankID(string strHql)
        {
            object objRecordSet = session.CreateSQLQuery(strHql).UniqueResult();
            if(objRecordSet != null)
            {
                return System.Convert.ToInt64(objRecordSet);
            }

            return 0;
        }

        #endregion
    }
} 
