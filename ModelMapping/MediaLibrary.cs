/*
 * Carries one MEDIA_LIBRARY row as settable properties: a patient's media item with an optional
 * visit, type, apply sheet, text fields and entry date.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// MEDIA_LIBRARY: 病人多媒体信息，键为序列号（MEDIA_LIBRARY_SEQ）
    /// </summary>
    public class MediaLibrary
    {
        /// <summary>
        /// This is non-nullable, so a new object holds 0 here until the sequence value is assigned.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual decimal? MediaType { get; set; }

        public virtual string ApplySheetNo { get; set; }

        public virtual string ClassType { get; set; }

        public virtual string KeyWord { get; set; }

        public virtual string Memo { get; set; }

        public virtual string Src { get; set; }

        public virtual string Title { get; set; }

        public virtual DateTime? EnterDate { get; set; }
    }
}
