/*
 * Maps APP_UPDATE: one update package per row, with app name, version string, package path, start
 * time, an update code and a decimal update level.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 应用更新包 APP_UPDATE
    /// </summary>
    public class AppUpdate
    {
        public virtual string AppName { get; set; }

        public virtual string Version { get; set; }

        public virtual string PackagePath { get; set; }

        public virtual DateTime? UpdateStarttime { get; set; }

        public virtual string UpdateCode { get; set; }

        public virtual decimal? UpdateLevel { get; set; }
    }
}
