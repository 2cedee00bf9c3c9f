/*
 * Maps one DELIVER_RANK_MASTER row, a ward's shift handover sheet for a rank code and date. Up to
 * three nurses hand over, each with a nullable time of their own. Most patient counts are held as
 * text.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DELIVER_RANK_MASTER: 交接班总单.
    /// </summary>
    public class DeliverRankMaster
    {
        /// <summary>
        /// Non-nullable, so it reads 0 on a new instance until a value is assigned.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual string WardCode { get; set; }

        public virtual string RankCode { get; set; }

        public virtual DateTime? DeliverDate { get; set; }

        public virtual string ChargeNurse { get; set; }

        /// <summary>
        /// The first, second and third nurse each pair with their own delivery time, and either
        /// value can stay null.
        /// </summary>
        public virtual string FirstNurse { get; set; }

        public virtual DateTime? FirstDeliverTime { get; set; }

        public virtual string SecondNurse { get; set; }

        public virtual DateTime? SecondDeliverTime { get; set; }

        public virtual string ThirdNurse { get; set; }

        public virtual DateTime? ThirdDeliverTime { get; set; }

        /// <summary>
        /// Counts such as total, admission and discharge are strings, so nothing here sums them or
        /// checks that they are numbers.
        /// </summary>
        public virtual string TotalNum { get; set; }

        public virtual string AdmissionNum { get; set; }

        public virtual string DischargeNum { get; set; }

        public virtual string TransferdFromNum { get; set; }

        public virtual string TransferdToNum { get; set; }

        public virtual string DiedNum { get; set; }

        public virtual string OperationNum { get; set; }

        public virtual string CriticalCondNum { get; set; }

        /// <summary>
        /// SeriousCondNum and SecondLevelNursNum are the only counts typed as decimal; all the
        /// other counts are text.
        /// </summary>
        public virtual decimal? SeriousCondNum { get; set; }

        public virtual string FirstLevelNursNum { get; set; }

        public virtual decimal? SecondLevelNursNum { get; set; }

        public virtual decimal? SignIndicator { get; set; }

        public virtual string ChildbirthNum { get; set; }

        public virtual string OrderOperationNum { get; set; }

        public virtual string SpecialNurseNum { get; set; }

        public virtual string MilitaryNum { get; set; }

        public virtual string NowTotalNum { get; set; }

        /// <summary>
        /// The six SpcialAccount columns are free text, and this class gives them no meaning.
        /// </summary>
        public virtual string SpcialAccount1 { get; set; }

        public virtual string SpcialAccount2 { get; set; }

        public virtual string SpcialAccount3 { get; set; }

        public virtual string SpcialAccount4 { get; set; }

        public virtual string SpcialAccount5 { get; set; }

        public virtual string SpcialAccount6 { get; set; }
    }
}
