/*
 * Maps one MR_INDEX row keyed by an MrIndexId of patient and visit, with the record's status,
 * access path, storage volume label, last access time and submitting doctor.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// MR_INDEX: 病历摘要(病案索引)，键为病人ID和住院次数
    /// </summary>
    public class MrIndex
    {
        public virtual MrIndexId Id { get; set; }

        public virtual string MrStatus { get; set; }

        public virtual string AccessPath { get; set; }

        public virtual DateTime? LastAccessDateTime { get; set; }

        public virtual string StorageVolumeLabel { get; set; }

        public virtual string SubmitDoctorId { get; set; }
    }
}
