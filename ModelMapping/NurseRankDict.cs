/*
 * Maps one NURSE_RANK_DICT row of rank code, description and input code with an optional time
 * span.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// NURSE_RANK_DICT
    /// </summary>
    public class NurseRankDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string RankCode { get; set; }

        public virtual string RankDescription { get; set; }

        public virtual string InputCode { get; set; }

        /// <summary>
        /// Both bounds are nullable, and nothing here checks that TimeFrom comes before TimeEnd.
        /// </summary>
        public virtual DateTime? TimeFrom { get; set; }

        public virtual DateTime? TimeEnd { get; set; }
    }
}
