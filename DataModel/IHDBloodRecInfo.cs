/*
 * One blood issue record. It covers the patient with sex, department, blood group and RH, and the
 * donor's name and work unit. The issued blood is described by ID, type, source, gather date,
 * issue date and issue ID, with its capacity as a double. Age is a string here, unlike the integer
 * nAge in IHDADTPat.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 血液出库信息
    /// </summary>
    public class IHDBloodRecInfo
    {
        public string strPatientName { get; set; }

        public string strDeptCode { get; set; }

        public string strPatientID { get; set; }

        public string strSex { get; set; }

        public string strDonorName { get; set; }

        public string strDonorWorkUnit { get; set; }

        public string strAge { get; set; }

        public string strDeptName { get; set; }

        public string strBloodID { get; set; }

        public string strPatBloodGroup { get; set; }

        public string strRH { get; set; }

        public string strBloodType { get; set; }

        public double? dBloodCapacity { get; set; }

        public DateTime? dtBloodOutDate { get; set; }

        public string strBloodSource { get; set; }

        public DateTime? dtBloodGatherDate { get; set; }

        public string strBloodOutID { get; set; }
    }
}
