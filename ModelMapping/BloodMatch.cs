/*
 * Maps BLOOD_MATCH: one match result per sheet number and blood id, with its apply number, match
 * date, operator and stop date.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 配血记录 BLOOD_MATCH
    /// </summary>
    public class BloodMatch
    {
        public virtual BloodMatchId Id { get; set; }

        public virtual string ApplyNum { get; set; }

        public virtual string MatchResult { get; set; }

        public virtual DateTime? MatchDate { get; set; }

        public virtual string MatchOperator { get; set; }

        public virtual DateTime? StopDate { get; set; }
    }
}
