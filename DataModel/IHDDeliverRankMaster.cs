/*
 * Holds the header of one ward's shift handover sheet: ward and rank code, description, delivery
 * date, the charge nurse, three handing-over nurses each with a time, census figures, a sign
 * indicator and six special account fields. Most census figures are strings, so callers must parse
 * them before any arithmetic; nSeriousCondNum and nSecondLevelNurseNum are int? instead. Every
 * date is nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 交接班总单 (DELIVER_RANK_MASTER).
    /// </summary>
    public class IHDDeliverRankMaster
    {
        public long? lSerialNo { get; set; }

        public string strWardCode { get; set; }

        public string strRankCode { get; set; }

        public string strRankDiscription { get; set; }

        public DateTime? dtDeliverDate { get; set; }

        public string strChargeNurse { get; set; }

        public string strFirstNurse { get; set; }

        public DateTime? dtFirstDeliverDate { get; set; }

        public string strSecondNurse { get; set; }

        public DateTime? dtSecondDeliverDate { get; set; }

        public string strThirdNurse { get; set; }

        public DateTime? dtThirdDeliverDate { get; set; }

        public string strTotalNum { get; set; }

        public string strAdmissionNum { get; set; }

        public string strDischargeNum { get; set; }

        public string strTransferdFromNum { get; set; }

        public string strTransferdToNum { get; set; }

        public string strDiedNum { get; set; }

        public string strOperationNum { get; set; }

        public string strCriticalCondNum { get; set; }

        public int? nSeriousCondNum { get; set; }

        public string strFirstLevelNurseNum { get; set; }

        public int? nSecondLevelNurseNum { get; set; }

        /// <summary>
        /// A nullable int; the class places no limit on its values.
        /// </summary>
        public int? nSignIndicator { get; set; }

        public string strChildbirthNum { get; set; }

        public string strOrderOperationNum { get; set; }

        public string strSpecialNurseNum { get; set; }

        public string strMilitaryNum { get; set; }

        public string strNowTotalNum { get; set; }

        /// <summary>
        /// Six free-text slots whose meaning this class does not fix.
        /// </summary>
        public string strSpecialAccount1 { get; set; }

        public string strSpecialAccount2 { get; set; }

        public string strSpecialAccount3 { get; set; }

        public string strSpecialAccount4 { get; set; }

        public string strSpecialAccount5 { get; set; }

        public string strSpecialAccount6 { get; set; }
    }
}
