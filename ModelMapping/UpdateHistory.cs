/*
 * One program-update record: when it happened, which application it was, the IP address, and the
 * version before and after the update.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 程序更新历史 UPDATE_HISTORY
    /// </summary>
    public class UpdateHistory
    {
        public virtual DateTime? UpdateTime { get; set; }

        public virtual string AppName { get; set; }

        public virtual string IpAddress { get; set; }

        public virtual string OldVersion { get; set; }

        public virtual string NewVersion { get; set; }
    }
}
