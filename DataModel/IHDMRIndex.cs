/*
 * An index row: patient id, the visit number nVistiID, a nullable IHDEnumMRIndexStatus, an access
 * path, a last-access time, a storage volume label and the submitting doctor's id.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病历摘要(病案索引)
    /// </summary>
    public class IHDMRIndex
    {
        public string strPatientID { get; set; }

        public int? nVistiID { get; set; }

        public IHDEnumMRIndexStatus? eMRStatus { get; set; }

        public string strAccessPath { get; set; }

        public DateTime? dtLastAccessDateTime { get; set; }

        public string strStorageVolumeLabel { get; set; }

        public string strSubmitDoctorID { get; set; }
    }
}
