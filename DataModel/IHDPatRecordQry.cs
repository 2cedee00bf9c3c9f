/*
 * Query criteria for patient records: a patient id, name and inpatient number, plus a
 * discharge-time range given by two nullable bounds.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人病历的查询条件
    /// </summary>
    public class IHDPatRecordQry
    {
        public string strPatientID { get; set; }

        public string strName { get; set; }

        public string strInpNo { get; set; }

        public DateTime? dtDischargeDateTimeFrom { get; set; }

        public DateTime? dtDischargeDateTimeTo { get; set; }
    }
}
